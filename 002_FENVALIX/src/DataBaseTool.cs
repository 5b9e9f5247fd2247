/*
 * Opens a SQLite database file on each call, runs one SQL statement through a shared connection
 * and command, and closes both again before returning. The file location comes from the Path
 * property, and on a device the first use copies the packaged file from DownLoadPath into place.
 * Each public query method follows the same order: Connec, set CommandText, execute,
 * CloseDataBase. Because con and cmd are static fields, two calls running at once would share
 * them, and filepath must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

using Mono.Data.Sqlite; //必须先给Mono.Data.Sqlite.dll添加一个引用 
using System.Data;
using System.Collections;
using System.Data.Common;
using UnityEngine.Networking;

public static class DataBaseTool
{
    /// <summary>
    /// File name appended by both Path and DownLoadPath, so it must be assigned before the first
    /// query.
    /// </summary>
    public static string filepath;
    private static string path;//SQLite的地址是在Assets/StreamingAssets
    private static string downloadpath;
    /// <summary>
    /// 路径
    /// </summary>
    public static string Path
    {
        // Recomputes and stores path on every read; Connec relies on this side effect, because
        // after checking Path it uses the field path directly.
        get
        {
            // On mobile the database lives in the writable persistent data folder; elsewhere it is
            // read in place from StreamingAssets, e.g. filepath "game.db" on desktop gives
            // streamingAssetsPath + "/game.db".
            if (Application.isMobilePlatform)
            {
                path = Application.persistentDataPath + "/" + filepath;
            }
            else
            {
                path = Application.streamingAssetsPath + "/" + filepath;
            }
            return path;
        }
    }

    /// <summary>
    /// 下载路径
    /// </summary>
    public static string DownLoadPath
    {
        get
        {

            if (Application.platform == RuntimePlatform.Android)
            {
                downloadpath = "jar:file://" + Application.dataPath + "!/assets/" + filepath;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                downloadpath = "file://" + Application.streamingAssetsPath + "/" + filepath;
            }
            return downloadpath;
        }
    }
    private static SqliteConnection con;
    private static SqliteCommand cmd;


    /// <summary>
    /// 连接数据库
    /// </summary>
    private static void Connec()
    {
        // Reading Path here also fills the path field that WriteAllBytes and the connection string
        // below use.
        if (!File.Exists(Path))
        {
            WWW www = new WWW(DownLoadPath);

            Debug.Log(DownLoadPath);

            // Blocks the calling thread until the download finishes.
            while (!www.isDone) { }
            if (www.error != null)
            {
                Debug.Log(www.error);
                // A failed copy stops the connect with an IOException before any file is written.
                throw new IOException(www.error);
            }
            File.WriteAllBytes(path, www.bytes);
        }
        string connectionString = "Data Source =" + path;
        con = new SqliteConnection(connectionString);
        //创建数据库连接
        try
        {
            con.Open();
        }
        catch (Exception e)
        {
            Debug.Log("数据库连接失败:" + e);
            throw;
        }

        try
        {
            cmd = con.CreateCommand();
        }
        catch (Exception e)
        {
            Debug.Log("创建指令对象失败" + e);
            throw;
        }
    }

    /// <summary>
    /// 关闭数据库
    /// </summary>
    public static void CloseDataBase()
    {
        try
        {
            // The command is disposed before the connection it belongs to is closed; any error
            // here is logged and rethrown to the caller.
            if (cmd != null)
            {
                cmd.Dispose();
                cmd = null;
            }

            if (con != null)
            {
                con.Close();
                con.Dispose();
            }
        }
        catch (Exception e)
        {
            Debug.Log("数据库关闭错误" + e.Message);
            throw;
        }
    }



    /// <summary>
    /// 执行更改语句用来添加,修改,删除 (SQL语句)
    /// insert,update,delete
    /// 主键重复等情况会导致语句格式错误，抛出异常
    /// </summary>
    /// <param name="sql">Sql.</param>
    public static int ExcuteNonQuerySql(string sql)
    {
        // Opens a fresh connection for this one statement; CloseDataBase releases it after the
        // statement returns.
        Connec();
        int result = -1000;
        try
        {
            Debug.Log(cmd);
            cmd.CommandText = sql;
            // Gives the number of rows changed, e.g. 3 for an UPDATE matching three rows; errors
            // such as a duplicate primary key are logged and rethrown.
            result = cmd.ExecuteNonQuery();//返回受影响的行数
        }
        catch (Exception e)
        {
            Debug.Log("执行语句出错" + e);
            throw;
        }
        CloseDataBase();

        return result;
    }

    /// <summary>
    /// 执行查询语句，返回一条数据(限定一条数据)
    /// </summary>
    /// <returns>The excute select sql.</returns>
    /// <param name="sql">Sql.</param>
    public static object ExcSelectOneItem(string sql)
    {
        Connec();
        object result;
        try
        {
            cmd.CommandText = sql;
            // Only the first column of the first row is returned; a query with no rows gives null.
            result = cmd.ExecuteScalar();//查询出来的数据(只返回第一条)
        }
        catch (Exception e)
        {
            Debug.Log("数据库执行查询一条数据出错" + e);
            throw;
        }

        CloseDataBase();
        return result;
    }

    /// <summary>
    /// 查询多条数据
    /// </summary>
    /// <returns>The excute select sql.</returns>
    /// <param name="sql">Sql.</param>
    public static List<ArrayList> ExcSelectMoreSql(string sql)
    {
        Connec();
        SqliteDataReader dataReader = null;
        List<ArrayList> data = new List<ArrayList>();
        try
        {
            //  SQLiteDataReader 是一个指向查询得到的游标对象。通过这个对象,我们可以将游标移动到查询对象的下一行来获取数据库中的一行记录
        

            cmd.CommandText = sql;

            dataReader = cmd.ExecuteReader();//对于SELECT语句，使用cmd.ExecuteReader（），以允许高效的检索和读取查询返回的结果集。

            // Each row becomes one ArrayList holding FieldCount values in column order, e.g. two
            // rows of three columns give a list of two ArrayLists with three items each; an empty
            // result gives an empty list.
            while (dataReader.Read())//使用dataReader.read（）函数，该函数允许你从DataReader对象中一行到下一行。
            {
                ArrayList temp = new ArrayList();
                for (int index = 0; index < dataReader.FieldCount; index++)
                {
                    temp.Add(dataReader.GetValue(index));
                }     //将查出来的数据分条放在ArrayList中
                //对于每一次，将查询到的数据集成二维List对象返回，实现多条数据的查询
                data.Add(temp);
            }
        }
        catch (Exception e)
        {
            Debug.Log("查询多条语句错误" + e);
            throw;
        }
        // The reader is closed before the command and connection it reads from are released.
        dataReader.Close();
        dataReader.Dispose();
        CloseDataBase();

        return data;
    }
}

/*
 * Maps the public fields of SqliteTable subclasses onto SQLite statements by reflection and passes
 * the SQL text to DataBaseTool to run. The table name is the class name and the column names are
 * the public field names. Values are written inline as literals: AddQuotes wraps strings in single
 * quotes, and other types are formatted with the invariant culture. Condition and update objects
 * work by difference. A field counts only when its ToString value differs from the same field on a
 * freshly constructed instance. Rows read back are handed as ArrayLists to each class's
 * ReciveData, which decides how columns become fields.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The lookup, update and read methods build instances with Activator.CreateInstance, so table
/// classes need a public parameterless constructor.
/// </summary>
public static class DataTool
{
    static  string filepath;
    /// <summary>
    /// The value is stored in DataBaseTool.filepath, and there is no getter.
    /// </summary>
    public static string FilePath
    {
        set
        {
            DataBaseTool.filepath = value;
        }
    }

    #region 新建表
    /// <summary>
    /// Builds one column per public field, typed by ConverBaseType. Fields id int, age float and
    /// name string give Create table if not exists Man(id integer,age float,name text). Because of
    /// if not exists, repeat calls leave an existing table alone.
    /// </summary>
    public static void CreatTable<T>()where T: SqliteTable
    {
        Type t = typeof(T);
        string tablename = t.Name;
        FieldInfo[] fs = t.GetFields();
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < fs.Length; i++)
        {
            string filed = string.Format("{0} {1},", fs[i].Name, ConverBaseType(fs[i].FieldType.ToString()));
            sb.Append(filed);
        }

        // Drops the trailing comma. A type with no public fields leaves the builder empty, and
        // this Remove then throws ArgumentOutOfRangeException.
        sb.Remove(sb.Length - 1, 1);

        string cmd = string.Format("Create table if not exists {0}({1})", tablename, sb);

        DataBaseTool.ExcuteNonQuerySql(cmd);

    }

    public static void CreatTable(string sqlcmd)
    {

        DataBaseTool.ExcuteNonQuerySql(sqlcmd);
    }
    #endregion

    #region 插入数据
    public static void InsertTable<T>(T targe) where T: SqliteTable
    {


        // Uses the runtime type, so a subclass instance goes into the table named after the
        // subclass even when T is a base type.
        Type t = targe.GetType();

        string tablename = t.Name;
        FieldInfo[] fs = t.GetFields();
        StringBuilder sbfileds = new StringBuilder();
        StringBuilder sbvalue = new StringBuilder();
        for (int i = 0; i < fs.Length; i++)
        {
            string filedtype = fs[i].FieldType.ToString();
            object value = fs[i].GetValue(targe);
            string v = string.Empty;
            // A null field becomes an empty string, which AddQuotes turns into '' for string
            // fields.
            if (value != null)
            {
                // The invariant culture keeps the decimal point a dot, so 24.5f is written as 24.5
                // in any locale.
                v = Convert.ToString(value, CultureInfo.InvariantCulture);

            }

            string filed = string.Format("{0},", fs[i].Name);
            string filedValue = string.Format("{0},", AddQuotes(filedtype, v));
            sbfileds.Append(filed);
            sbvalue.Append(filedValue);


        }
        sbfileds.Remove(sbfileds.Length - 1, 1);
        sbvalue.Remove(sbvalue.Length - 1, 1);
        // A Person with age 24.5 and name it's gives Insert Into Person(age,name)
        // Values(24.5,'it''s').
        string cmd = string.Format("Insert Into {0}({1}) Values({2})", tablename, sbfileds, sbvalue);
        DataBaseTool.ExcuteNonQuerySql(cmd);
    }
    #endregion


    #region 插入数据
    public static void InsertTable(string sqlcmd)
    {

       
        DataBaseTool.ExcuteNonQuerySql(sqlcmd);
    }
    #endregion

    #region 查询
    //比如要查询男孩女孩名称，条件是年龄24，性别true
    //查询名字
    //查询的条件
    public static string FindTable<T>(string filed,T target) where T: SqliteTable
    {
      
        //得到要查询的目标
        Type t = target.GetType();
        string tablename = t.Name;
        //反射得到实例
        object obj = Activator.CreateInstance(t);
        //使用反射得到属性信息
        FieldInfo[] fs = t.GetFields();
        //设置一个list存放不同查询条件的属性信息
        List<FieldInfo> findfs = new List<FieldInfo>();
        // Keeps only fields whose value, compared as a string, differs from a default-constructed
        // instance. A condition on a default value such as age 0 is therefore dropped. A field
        // that is non-null by default must also be non-null on target, or ToString throws.
        for (int i = 0; i < fs.Length; i++)
        {
            if (fs[i].GetValue(obj)!=null)
            {
                if (fs[i].GetValue(target).ToString().Equals( fs[i].GetValue(obj).ToString()))
                {
                    continue;

                }
                else
                    findfs.Add(fs[i]);
            }
            else
            {
                if (fs[i].GetValue(target)!=null)
                {
                    findfs.Add(fs[i]);
                }
            }

        }
        // The error is only logged. With an empty list the Remove below throws
        // ArgumentOutOfRangeException.
        if (findfs.Count==0)
        {
            Debug.LogError("搜索条件不存在");
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < findfs.Count; i++)
        {
            string type = findfs[i].FieldType.ToString();
            string tableValue = Convert.ToString(findfs[i].GetValue(target), CultureInfo.InvariantCulture);
            string value = AddQuotes(type, tableValue);
            string cmd1 = string.Format("{0}={1} And ", findfs[i].Name, value);
            sb.Append(cmd1);
        }
        // Each condition ends in " And ". Cutting the last four characters removes "And " and
        // leaves one space, which SQL ignores.
        sb.Remove(sb.Length - 4, 4);
        // With filed "age" and a Man whose only non-default field is name = x, this becomes Select
        // age From Man where name='x' .
        string cmd = string.Format("Select {0} From {1} where {2}", filed, tablename, sb);
        // Only one value comes back. Null and DBNull both return null, and anything else returns
        // as invariant text.
        object result = DataBaseTool.ExcSelectOneItem(cmd);
        return result == null || result is DBNull ? null : Convert.ToString(result, CultureInfo.InvariantCulture);
    }
    //得到可以查询的信息
    public static string FindTable<T>(string fileld, SearchCondition<T> findcondition) where T: SqliteTable
    {
        Type t = typeof(T);
        // The delegate fills in this fresh instance. Fields it leaves at their default are
        // ignored, as in the overload above.
        T targe = Activator.CreateInstance<T>();
        SqliteTable table = findcondition(targe);
        // Calling with T = SqliteTable works because that overload takes the table name and the
        // fields from the runtime type of the object the delegate returns.
        return FindTable<SqliteTable>(fileld, table);
       
    }

    public static string FindTable(string sqlcmd)
    {
        object obj= DataBaseTool.ExcSelectOneItem(sqlcmd);
        return obj == null || obj is DBNull ? null : Convert.ToString(obj, CultureInfo.InvariantCulture);
    }

    public static string FindTable<T>(string field,int Id) where T: SqliteTable
    {
        string tablename = typeof(T).Name;
        // The table must have an id column. Id is written as a bare number.
        string cmd = string.Format("Select {0} From {1} where id={2}", field, tablename, Id);
        object result = DataBaseTool.ExcSelectOneItem(cmd);
        return result == null || result is DBNull ? null : Convert.ToString(result, CultureInfo.InvariantCulture);
    }

    public static string FindTable(string field,string tablename, int Id)
    {
    
        string cmd = string.Format("Select {0} From {1} where id={2}", field, tablename, Id);
        // Numeric columns come back as text here. A missing row makes this line throw.
        return DataBaseTool.ExcSelectOneItem(cmd).ToString();
    }
    #endregion


    #region 修改数据
    //功能：修改数据
    //方式1：通过条件
    //方法1：修改 unity表 特定的表对应的数据 比如 修改 芬兰（finland) 对应的地址 burn
    //方法2：修改 unity表 特定的表对应的数据 比如 修改 芬兰（finland) 对应的地址 burn 和货币名称
    //用这样的方法
    //方式二：更新整行，这种方式必须知道其id
    //方法1I：修改 unity表 特定ID 的 地址 ，id=12

    public static void UpdateTable<T>(T target,SearchCondition<T> updatecondition) where T: SqliteTable
    {
        // The object the delegate returns, not condition itself, defines the WHERE clause, and its
        // runtime type names the table.
        T condition = Activator.CreateInstance<T>();
        SqliteTable t = updatecondition(condition);
        Type type = t.GetType();
        object conobj = Activator.CreateInstance(type);
        string tablename = type.Name;
        FieldInfo[] fs = type.GetFields();
        List<FieldInfo> findfs = new List<FieldInfo>();
        // Uses the same default-difference rule as FindTable: only fields changed from a fresh
        // instance become WHERE terms joined by And.
        for (int i = 0; i < fs.Length; i++)
        {
            if (fs[i].GetValue(conobj) != null)
            {
                if (fs[i].GetValue(t).ToString().Equals(fs[i].GetValue(conobj).ToString()))
                {
                    continue;

                }
                else
                    findfs.Add(fs[i]);
            }
            else
            {
                if (fs[i].GetValue(t) != null)
                {
                    findfs.Add(fs[i]);
                }
            }

        }
        StringBuilder searchsb = new StringBuilder();
        for (int i = 0; i < findfs.Count; i++)
        {
            
            string type1 = findfs[i].FieldType.ToString();
            string tableValue = Convert.ToString(findfs[i].GetValue(t), CultureInfo.InvariantCulture);
            string value =AddQuotes(type1, tableValue);
            string cmd1 = string.Format("{0}={1} And ", findfs[i].Name, value);
            searchsb.Append(cmd1);
        }
        searchsb.Remove(searchsb.Length - 4, 4);

        //得到修改的值
        Type type2 = target.GetType();
        List<FieldInfo> updatefs = new List<FieldInfo>();
        // Reads the condition type's fields from target, so target must be of that same type or
        // GetValue throws. Fields left at their default are not written, so this cannot set a
        // column back to 0 or null.
        for (int i = 0; i < fs.Length; i++)
        {
            if (fs[i].GetValue(conobj) != null)
            {
                if (fs[i].GetValue(target).ToString().Equals(fs[i].GetValue(conobj).ToString()))
                {
                    continue;

                }
                else
                    updatefs.Add(fs[i]);
            }
            else
            {
                if (fs[i].GetValue(target) != null)
                {
                    updatefs.Add(fs[i]);
                }
            }

        }
        foreach (var item in updatefs)
        {
            Debug.Log(item.Name);
        }
        StringBuilder updatesb = new StringBuilder();
        for (int i = 0; i < updatefs.Count; i++)
        {
            string updateType = updatefs[i].FieldType.ToString();
            string tableValue = Convert.ToString(updatefs[i].GetValue(target), CultureInfo.InvariantCulture);
            string value = AddQuotes(updateType,tableValue);
            string cmd1 = string.Format("{0}={1},", updatefs[i].Name, value);
            updatesb.Append(cmd1);

        }
        updatesb.Remove(updatesb.Length - 1, 1);

        // With target new Man("y") and a condition setting name to x, this gives Update Man Set
        // name='y' where name='x' . Every row matching the condition is changed.
        string cmd = string.Format("Update {0} Set {1} where {2}", tablename, updatesb, searchsb);
        DataBaseTool.ExcuteNonQuerySql(cmd);

    }

    /// <summary>
    /// T has no constraint, but it still needs a parameterless constructor for the default
    /// comparison below.
    /// </summary>
    public static void UpdateTable<T>(T target,int Id)
    {

        Type t = typeof(T);
        string tablename = t.Name;
        //使用反射得到属性信息
        FieldInfo[] fs = t.GetFields();
        //反射得到实例
        object obj = Activator.CreateInstance(t);
        //设置一个list存放不同查询条件的属性信息
        List<FieldInfo> findfs = new List<FieldInfo>();
        // Fields that differ from a fresh T form the SET list. An id field set on target is
        // included there too, alongside the where id clause.
        for (int i = 0; i < fs.Length; i++)
        {
            if (fs[i].GetValue(obj) != null)
            {
                if (fs[i].GetValue(target).ToString().Equals(fs[i].GetValue(obj).ToString()))
                {
                    continue;

                }
                else
                    findfs.Add(fs[i]);
            }
            else
            {
                if (fs[i].GetValue(target) != null)
                {
                    findfs.Add(fs[i]);
                }
            }

        }
        foreach (var item in findfs)
        {
            Debug.Log(item.Name);
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < findfs.Count; i++)
        {

            string type1 = findfs[i].FieldType.ToString();
            string tableValue = Convert.ToString(findfs[i].GetValue(target), CultureInfo.InvariantCulture);
            string value =AddQuotes(type1, tableValue);
            string cmd1 = string.Format("{0}={1},", findfs[i].Name, value);
            sb.Append(cmd1);
        }
        sb.Remove(sb.Length - 1, 1);
        // For new Man("z") and Id 12 this gives Update Man Set name='z' where id=12. If no field
        // differs, the Remove above throws first.
        string cmd = string.Format("Update {0} Set {1} where id={2}", tablename, sb, Id);
        DataBaseTool.ExcuteNonQuerySql(cmd);
    }


    public static void UpdateTable(string sqlcmd)
    {
        DataBaseTool.ExcuteNonQuerySql(sqlcmd);
    }
    #endregion

    #region 查询表
    //查询整个表

    public static List<T> FindAllInTable<T>() where T: SqliteTable
    {
     
        Type t = typeof(T);
        string tablename = t.Name;
        string cmd = string.Format("select * from {0}", tablename);
        // Each ArrayList is one row in the column order of select *. ReciveData on a fresh T
        // decides what is copied, and fields it skips keep their defaults.
        List<ArrayList> list = DataBaseTool.ExcSelectMoreSql(cmd);
        List<T> Checklist = new List<T>();
        FieldInfo[] fs = t.GetFields();
        for (int i = 0; i < list.Count; i++)
        {
            T row = Activator.CreateInstance<T>();
            row.ReciveData(list[i]);
            Checklist.Add(row);
        }
        return Checklist;
    }


    //查询表的多个 对应无class
    public static List<T> FindMoreInTable<T>(string field, bool returnid=true) where T : SqliteTable
    {

        Type t = typeof(T);
        string tablename = t.Name;
        string cmd;
        // With returnid, id comes first, so ReciveData sees it at index 0 ahead of the requested
        // columns. field is inserted verbatim and may list several comma-separated columns.
        if (returnid)
        {
            cmd = string.Format("select id,{0} from {1}", field, tablename);
        }
        else
        {
             cmd = string.Format("select {0} from {1}",  field,tablename);
        }

        
        List<ArrayList> list = DataBaseTool.ExcSelectMoreSql(cmd);
        List<T> Checklist = new List<T>();
        FieldInfo[] fs = t.GetFields();
        for (int i = 0; i < list.Count; i++)
        {
            T row = Activator.CreateInstance<T>();
            row.ReciveData(list[i]);
            Checklist.Add(row);
        }
        return Checklist;
    }


    //查询表的多个 对应class
    public static List<T> FindMoreInTable<T>(string field, string value) where T : SqliteTable
    {

        Type t = typeof(T);
        string tablename = t.Name;
        // The value is quoted and its single quotes are doubled, so it's is matched as 'it''s'. A
        // null value formats as ''.
        string cmd = string.Format("select * from {0} where {1}='{2}'", tablename, field, EscapeQuotes(value));
        Debug.Log(cmd);
        List<ArrayList> list = DataBaseTool.ExcSelectMoreSql(cmd);
        List<T> Checklist = new List<T>();
        FieldInfo[] fs = t.GetFields();
        for (int i = 0; i < list.Count; i++)
        {
            T row = Activator.CreateInstance<T>();
            row.ReciveData(list[i]);
            Checklist.Add(row);
        }
        return Checklist;
    }


    //查询表的多个 对应class
    public static List<T> FindMoreInTable<T>(string field, int value) where T : SqliteTable
    {

        Type t = typeof(T);
        string tablename = t.Name;
        // The int is written unquoted to compare against numeric columns, and field is inserted as
        // written.
        string cmd = string.Format("select * from {0} where {1}={2}", tablename, field, value);
        Debug.Log(cmd);
        List<ArrayList> list = DataBaseTool.ExcSelectMoreSql(cmd);
        List<T> Checklist = new List<T>();
        FieldInfo[] fs = t.GetFields();
        for (int i = 0; i < list.Count; i++)
        {
            T row = Activator.CreateInstance<T>();
            row.ReciveData(list[i]);
            Checklist.Add(row);
        }
        return Checklist;
    }


    //查询表的多个 对应class
    public static List<T> FindMoreInTable<T>(string field, float value) where T : SqliteTable
    {

        Type t = typeof(T);
        string tablename = t.Name;
        // The float is formatted with the invariant culture, so the decimal separator is always a
        // dot.
        string cmd = string.Format(CultureInfo.InvariantCulture, "select * from {0} where {1}={2}", tablename, field, value);
        Debug.Log(cmd);
        List<ArrayList> list = DataBaseTool.ExcSelectMoreSql(cmd);
        List<T> Checklist = new List<T>();
        FieldInfo[] fs = t.GetFields();
        for (int i = 0; i < list.Count; i++)
        {
            T row = Activator.CreateInstance<T>();
            row.ReciveData(list[i]);
            Checklist.Add(row);
        }
        return Checklist;
    }


    #endregion



    #region 辅助方法
    //将数据类型解析成为数据库的数据类型
    static string ConverBaseType(string basetype)
    {
        // Expects a type from the System namespace and drops the first seven characters, System.,
        // so System.Int32 becomes Int32.
        string type = basetype.Substring(7);
        switch (type)
        {
            case "Int32":
                type = "integer";
                break;
            case "String":
                type = "text";
                break;
            case "Single":
                type = "float";
                break;
            // Other names such as Boolean or Double pass through as the column type. SQLite
            // accepts these and derives a type affinity from the name.
            default:
                break;
        }
        return type;
    }
    /// <summary>
    /// 当基数类型为 字符串的时候添加引用符号，用于数据库拼接语句的时候
    /// </summary>
    /// <param name="basetype"></param>
    /// <returns></returns>
    static string AddQuotes(string basetype, string basevalue)
    {
        // The same seven-character System. prefix is dropped here. Only String gets quoted, so
        // numbers go into the SQL bare.
        string type = basetype.Substring(7);
        string value = basevalue;
        switch (type)
        {
            
            case "String":
                // An input of it's becomes 'it''s'.
                value = string.Format("'{0}'", EscapeQuotes(basevalue));
                break;
           
            default:
                break;
        }
        return value;
    }

    static string EscapeQuotes(string value)
    {
        // Doubling a single quote is how SQL writes a quote inside a quoted literal. Null is
        // returned unchanged.
        return value == null ? value : value.Replace("'", "''");
    }

    #endregion
}

public class SqliteDemo : MonoBehaviour
{
    void Start()
    {



    }
    void Update()
    {

    }



}
//表
public class Person : SqliteTable
{
    /// <summary>
    /// The parameterless constructor is the baseline the condition methods compare against, so age
    /// 0 and a null name count as unset.
    /// </summary>
    public float age;
    public string name;
    public Person()
    {
    }
    public Person(float _age,string _name)
    {
        age = _age;
        name = _name;

    }

    public override void ReciveData(ArrayList array)
    {
    }
}
//表
public class Man : SqliteTable
{
    /// <summary>
    /// With this field, a table created from the class has the id column that the id-based
    /// FindTable and UpdateTable queries use. CreatTable gives it a plain integer type with no key.
    /// </summary>
    public int id;
    public float age;
    public string name;
    public Man()
    {
    }
    public Man(float _age, string _name,int _id)
    {
        age = _age;
        name = _name;
        id = _id;

    }
    /// <summary>
    /// Leaves age and id at 0, as on a fresh Man, so only name is used when this object serves as a
    /// condition or an update.
    /// </summary>
    public Man(string _name)
    {

        name = _name;

    }

    public override void ReciveData(ArrayList array)
    {
    }
}
public abstract class SqliteTable
{
    /// <summary>
    /// Receives one result row as an ArrayList of column values in the order the SELECT returned
    /// them. The subclass decides how they map onto its fields.
    /// </summary>
    public abstract void ReciveData(ArrayList array);
}

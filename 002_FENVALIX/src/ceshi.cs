/*
 * On Start, lists the Version1 folder under a fixed test path inside the project's data path,
 * prints the file count, and opens each .json file found.
 */
using Google.ProtocolBuffers;
using System.IO;
using UnityEngine;

public class ceshi : MonoBehaviour {
    public string HouseJson;
    // Use this for initialization
    void Start () {
        ReadFileInfo(Application.dataPath + "/ThirdpartyPlugins/HouseTools/_Test/TesterA/ConverterTest/");
    }

    // Update is called once per frame
    void Update () {
		
	}

    void ReadFileInfo(string file_path)
    {
        //对相应的文件夹进行操作
        DirectoryInfo root = new DirectoryInfo(file_path+"Version1");

        print(root.GetFiles().Length);
        for (int i = 0; i < root.GetFiles().Length; i++)
                        {
                            if (Path.GetExtension(root.GetFiles()[i].FullName) == ".json")
                                ReadFileJson(root.GetFiles()[i].FullName, i);
                        }
    }


    void ReadFileJson(string file_path,int i)
    {
        StreamReader sr = File.OpenText(file_path);
        // Only the file at index 0 of the listing is read, and only if it is a .json file; its
        // text goes into HouseJson and is printed.
        if (i == 0)
        {
            HouseJson = sr.ReadToEnd();
            print(HouseJson);

        }
        sr.Close();
        sr.Dispose();
    }
}

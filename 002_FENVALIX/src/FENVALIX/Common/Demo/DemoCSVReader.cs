/*
 * Unity demo component that parses the CSV text of an Inspector-assigned TextAsset on Start. It
 * then logs each kind of CSVReader lookup in turn: row and column headers, a row and a column by
 * index and by name, and typed cells.
 */
using UnityEngine;

namespace FENVALIX.Common.Demo
{
    public class DemoCSVReader : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned in the Inspector. Start reads its text, and the CSVReader constructor
        /// throws if that text is empty.
        /// </summary>
        [SerializeField]
        private TextAsset csvFile;
        // Use this for initialization
        void Start()
        {
            var text = csvFile.text; //本文
            var reader = new CSVReader(text);

            //行ヘッダを取得(Get Row Headers.)
            Debug.Log("Get Row Headers: \n" + Combine(reader.GetRowHeaders()));

            //行を取得(インデックス)(Get Row by int.)
            Debug.Log("Get Row by int: \n" + Combine(reader.GetRow(0)));

            //行を取得(ヘッダ名)(Get Row by string.)
            Debug.Log("Get Row by string: \n" + Combine(reader.GetRow("Row3")));

            //カラムヘッダを取得(Get Column Headers.)
            Debug.Log("Get Column Headers: \n" + Combine(reader.GetColumnHeaders()));

            //カラムを取得(インデックス)(Get Column by int.)
            Debug.Log("Get Column by int: \n" + Combine(reader.GetColumn(0)));

            //カラムを取得(ヘッダ名)(Get Column by string.)
            Debug.Log("Get Column by string: \n" + Combine(reader.GetColumn("Header3")));

            //値を取得(Get value with string.)
            Debug.Log(string.Format("Get value at row 2, column 3: \n {0} [type: {1}]",
                reader.GetValue<string>(2, 3, "error"), reader.GetValue<string>(2, 3, "error").GetType()));

            // Each GetValue runs twice, once for the value and once for GetType, so a failed
            // conversion logs its error twice. GetType on a float is always Single, even when the
            // default 0 came back.
            Debug.Log(string.Format("Get value at row 2, column 7: \n {0} [type: {1}]",
                reader.GetValue<float>(2, 7), reader.GetValue<float>(2, 7).GetType()));

            Debug.Log(string.Format("Get value at \"Row6\", column \"Special\": \n {0} [type: {1}]",
                reader.GetValue<bool>("Row6", "Special"), reader.GetValue<bool>("Row6", "Special").GetType()));

            // Reads the same cell as float with 1.5f as the default. If the cell text doesn't
            // parse as a number, 1.5 is printed.
            Debug.Log(string.Format("Get value at \"Row6\", column \"Special\": \n {0} [type: {1}]",
                reader.GetValue<float>("Row6", "Special", 1.5f), reader.GetValue<float>("Row6", "Special", 1.5f).GetType()));
        }
        /// <summary>
        /// 配列の文字列結合
        /// </summary>
        /// <param name="strings"></param>
        /// <returns></returns>
        public string Combine(string[] strings)
        {
            // strings must not be null, yet a failed GetRow or GetColumn returns null and would
            // throw here. Every element, the last included, is followed by ", ".
            string ret = string.Empty;
            for (int i = 0; i < strings.Length; i++)
            {
                ret += strings[i] + ", ";
            }
            return ret;
        }
    }
}

/*
 * Letter-header cell. Awake finds the Initials text, and SetData keeps the row in the base class
 * and shows the WordData's initials.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace DemoToSelectFriend
{
    public class WordItem : Item
    {

        private Text InitialsTex;
        private WordData _worddata;



        void Awake()
        {
            InitialsTex = transform.Find("Initials").GetComponent<Text>();




            cellIdentifier = "Word";


        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="data"></param>
        public override void SetData(Data data)
        {
            // Calls the base so _data holds the row.
            base.SetData(data);
            _worddata = data as WordData;
            InitialsTex.text = _worddata.Initials;

        }

    }

}

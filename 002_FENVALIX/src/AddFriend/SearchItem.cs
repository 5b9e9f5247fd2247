/*
 * Cell for a single text row: SetData shows the record's Content and wires the whole cell as a
 * button. The button calls the record's Search_Event with that text, and does nothing when the
 * event is null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace AddFriend {
    public class SearchItem : Item {
        private Text Content;
        private SearchData _searchdata;
        private Button Search_Btn;
        private Action<string> Search_Event;
        public SearchItem () { }
        private void Awake () {
            Content = transform.Find ("Content").GetComponent<Text> ();
            Search_Btn = transform.GetComponent<Button> ();
            cellIdentifier = "Search";
        }
        public override void SetData (Data data) {
            base.SetData (data);
            _searchdata = data as SearchData;
            Content.text = _searchdata.Content;
            Search_Event = _searchdata.Search_Event;
            // Clearing first keeps exactly one listener on a recycled cell.
            Search_Btn.onClick.RemoveAllListeners ();
            Search_Btn.onClick.AddListener (() => { Search_Click (); });
        }
        private void Search_Click () {
            if (Search_Event != null) {
                Search_Event (_searchdata.Content);
            }
        }
    }
}

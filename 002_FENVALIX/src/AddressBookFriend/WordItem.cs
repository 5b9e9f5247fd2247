/*
 * Initials header cell: it finds its Initials text once in Awake, then each SetData stores the row
 * and shows its letter.
 */
using UnityEngine.UI;
namespace AddressBookFriend {
    public class WordItem : Item {
        private Text InitialsTex;
        private WordData _worddata;

        private void Awake() {
            InitialsTex = transform.Find("Initials").GetComponent<Text>();
            cellIdentifier = "Word";
        }

        public override void SetData(Data data) {
            base.SetData(data);
            _worddata = data as WordData;
            InitialsTex.text = _worddata.Initials;
        }
    }
}

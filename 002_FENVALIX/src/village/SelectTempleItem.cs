/*
 * A scroller cell that shows one address's name and address text; tapping it passes that address
 * to the callback stored with its data.
 */
using UnityEngine;
using UnityEngine.UI;

namespace village
{
    public class SelectTempleItem : villageItem
    {
        private Text name;
        private Text adress;
        private villageListData _villagelistdata;
        private Button enterAdress;

        System.Action<villageListData> Adress_Event;
        // Use this for initialization
        private void Awake()
        {
            name = transform.Find("Name").GetComponent<Text>();
            adress = transform.Find("Adress").GetComponent<Text>();
            enterAdress = this.GetComponent<Button>();
            if (enterAdress != null)
            { enterAdress.onClick.AddListener(OnenterAdress); }

            // Identifier the scroller uses to recycle this cell type.
            cellIdentifier = "AdressTemplate";

        }

        private void OnenterAdress()
        {
            // Expects SetData to have run so that the callback is set.
            Adress_Event(this._villagelistdata);
        }
        public override void SetData(villageData data)
        {

            // Expects a villageListData, whose name and address fill the two texts.
            _villagelistdata = data as villageListData;
            name.text = _villagelistdata.name;
            adress.text = _villagelistdata.address;
            Adress_Event = _villagelistdata.villageList_Event;
        }
    }
}

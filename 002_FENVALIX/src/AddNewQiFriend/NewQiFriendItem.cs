/*
 * Builds the cells for a friend-request list shown in an EnhancedScroller. Plain Data classes
 * carry each row's content, and matching Item views render them. Each view sets its cellIdentifier
 * in Awake, and the list's owner calls SetData with the Data subclass that fits that view. Each
 * override casts with `as`, so a mismatched pair leaves a null. NewQiFriendItem fills in the name,
 * greeting, source label and avatar, then wires its accept button to the row's callback. Accepting
 * writes StateofAdd "1" back into the shared data object, so a cell drawn later from the same data
 * shows the accepted state.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;

namespace AddNewQiFriend
{
    /// <summary>
    /// 列表数据
    /// </summary>
    public class Data
    {

    }

    /// <summary>
    /// 时间描述
    /// </summary>
    public class TimeShowData : Data
    {
        /// <summary>
        /// Only the value 1 is singled out; TimeShowItem shows one text for 1 and another text for
        /// any other value.
        /// </summary>
        public int TimeDescribe;

        public TimeShowData(int _timedescribe)
        {
            TimeDescribe = _timedescribe;
        }
    }

    /// <summary>
    /// 楼数
    /// </summary>
    public class FloorData : Data
    {
        public FloorData()
        {

        }
    }

    /// <summary>
    /// 新的琦友请求
    /// </summary>
    public class AddNewQiFriendData : Data
    {
        //头像
        public string AvatarUrl;
        //昵称
        public string Name;
        //账号
        public string ID;
        //添加的方式
        public string BlogApp;
        //添加的状态
        public string StateofAdd;
        //请求琦友表中的id
        public string TableId;
        //验证内容
        public string Content;
        //同意接收请求委托
        public System.Action<string> Accept_Event;
        /// <summary>
        /// The parameter order differs from the field order: content comes first, and the table id
        /// comes before the add method and the state, so positional calls must follow this
        /// signature.
        /// </summary>
        public AddNewQiFriendData(string content, string _avatarurl, string _name, string _id, string _tableid, string _belogapp, string _stateofadd, System.Action<string> _acceptEvent)
        {
            AvatarUrl = _avatarurl;
            Name = _name;
            ID = _id;
            Content = content;
            BlogApp = _belogapp;
            StateofAdd = _stateofadd;
            TableId = _tableid;
            this.Accept_Event = _acceptEvent;
        }
    }
    /// <summary>
    /// 第节的item
    /// </summary>
    public class FloorItem : Item
    {
        public FloorItem() { }

        void Awake()
        {
            // Floor rows carry no data of their own, so this view only needs its identifier and
            // never overrides SetData.
            cellIdentifier = "Floor";
        }
    }
    /// <summary>
    /// item的基类
    /// </summary>
    public class Item : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
    {
        protected Data _data;

        public Item()
        {

        }

        public virtual void SetData(Data data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// 新的琦友请求的item
    /// </summary>
    public class NewQiFriendItem : Item
    {
        Button AvatarIcon_Btn;
        Text Name;
        Text Title;
        Text BlogApp;
        Image AppGroup;
        Button StateofAdd_Btn;
        AddNewQiFriendData _addnewqifrienddata;
        Sprite sprite;
        System.Action<string> Accept_Event;
        public NewQiFriendItem()
        {

        }

        void Awake()
        {
            AvatarIcon_Btn = transform.Find("AvatarGroup/Avatar").GetComponent<Button>();
            // This runs before any SetData, so it captures the prefab's original avatar, which is
            // restored later whenever a row has no avatar URL.
            sprite = AvatarIcon_Btn.image.sprite;
            Name = transform.Find("NickName").GetComponent<Text>();
            Title = transform.Find("Title").GetComponent<Text>();
            BlogApp = transform.Find("BackGroup/APP").GetComponent<Text>();
            AppGroup = transform.Find("BackGroup").GetComponent<Image>();
            StateofAdd_Btn = transform.Find("StateofAdd").GetComponent<Button>();
            cellIdentifier = "AddNewQiFriend";
        }

        public override void SetData(Data data)
        {
            base.SetData(data);
            _addnewqifrienddata = data as AddNewQiFriendData;
            
            
            Name.text = _addnewqifrienddata.Name;
            // Null or empty content falls back to a greeting built from the name; for example,
            // name "A" gives "我是A".
            if (_addnewqifrienddata.Content == string.Empty || string.IsNullOrEmpty(_addnewqifrienddata.Content))
            {
                Title.text = "我是" + _addnewqifrienddata.Name;
            }
            else
            {
                Title.text = _addnewqifrienddata.Content;
            }
            Accept_Event = _addnewqifrienddata.Accept_Event;

            // The add method is compared with two fixed labels, and each label picks its own
            // background sprite and text id. Any other value takes the third style. BlogApp must
            // not be null, since Equals is called on it.
            if(_addnewqifrienddata.BlogApp.Equals("琦商"))
            {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_04");
                BlogApp.text = TextDataManager.Instance.GetText(30036);
            }
            else if(_addnewqifrienddata.BlogApp.Equals("琦友"))
            {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_05");
                BlogApp.text = TextDataManager.Instance.GetText(30035);
            }
            else
            {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_03");
                BlogApp.text = TextDataManager.Instance.GetText(30037);
            }

            ReshButtonUI();
            // An empty avatar URL shows the prefab's default avatar.
            if (!string.IsNullOrEmpty(_addnewqifrienddata.AvatarUrl))
            {
                QCResourceManager.Instance.SetSprite(_addnewqifrienddata.AvatarUrl, AvatarIcon_Btn.image, false);
            }
            else
            {
                AvatarIcon_Btn.image.sprite = sprite;
            }
            // Cells are reused across rows, so the listeners from earlier bindings are cleared
            // first. Without this, one click would fire the accept callback once for every earlier
            // binding.
            StateofAdd_Btn.onClick.RemoveAllListeners();
            StateofAdd_Btn.onClick.AddListener( ()=>{Accept_Click();});
        }
        

        //同意按钮点击
        void Accept_Click()
        {
            // Reports the row's table id to the owner first. It then marks the shared data as
            // accepted locally, without waiting for any reply, and redraws the button.
            Accept_Event(_addnewqifrienddata.TableId);
            _addnewqifrienddata.StateofAdd = "1";
            ReshButtonUI();
        }

        /// <summary>
        /// 刷新按钮UI
        /// </summary>
        void ReshButtonUI()
        {
            // "1" is the only accepted state, and any other string leaves the button clickable. In
            // the accepted state the button is disabled, its background sprite is removed and its
            // label is set to text id 30040.
            if (_addnewqifrienddata.StateofAdd.Equals("1"))
            {
                StateofAdd_Btn.interactable = false;
                StateofAdd_Btn.transform.GetComponent<Image>().sprite = null;
                // The channels are given as bytes and divided by 255 to fit Unity's 0–1 range; for
                // example, 226/255 ≈ 0.886 for each colour channel and 255/255 = 1 for alpha.
                StateofAdd_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(226, 226, 226, 255) / 255;
                StateofAdd_Btn.transform.GetChild(0).GetComponent<Text>().text = TextDataManager.Instance.GetText(30040);
            }
            else
            {
                StateofAdd_Btn.interactable = true;
                StateofAdd_Btn.transform.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_01");
                StateofAdd_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(87, 188, 204, 255) / 255;
                StateofAdd_Btn.transform.GetChild(0).GetComponent<Text>().text = TextDataManager.Instance.GetText(30039);
                StateofAdd_Btn.onClick.AddListener( ()=>{Accept_Click();});
            }
        }
    }

    /// <summary>
    /// 时间提示的item
    /// </summary>
    public class TimeShowItem : Item
    {
        Text text;
        public TimeShowItem()
        {

        }

        void Awake()
        {
            text = transform.GetChild(0).GetComponent<Text>();
            cellIdentifier = "TimeShow";
        }

        public override void SetData(Data data)
        {
            base.SetData(data);

            // The data must be a TimeShowData; the `as` cast yields null for any other type, and
            // the next access would then throw.
            TimeShowData _timeshowdata = data as TimeShowData;

            string timedescribe;
            // TimeDescribe 1 selects text id 30042 with two leading spaces; every other value
            // selects 30043 with three.
            if (_timeshowdata.TimeDescribe == 1)
            {
                timedescribe = string.Format("  {0}", TextDataManager.Instance.GetText(30042));
            }
            else
            {
                timedescribe = string.Format("   {0}", TextDataManager.Instance.GetText(30043));
            }
            text.text = timedescribe;
        }
    }
}

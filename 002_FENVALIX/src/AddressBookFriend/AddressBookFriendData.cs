/*
 * Row models for the address book friend list: cells are bound to the common Data base and cast it
 * to the subtype they expect. WordData holds an initials header, QiFriendData a friend row with
 * its add callback, and FloorData a row with no fields.
 */
namespace AddressBookFriend {
    public class Data {
    }

    //首字母
    public class WordData : Data {
        public string Initials;

        public WordData(string _initials) {
            Initials = _initials;
        }
    }

    //好友
    public class QiFriendData : Data {
        public string UserName;
        public string ID;
        public string UserAvatarSpritePath;
        public string BeLongApp;
        public string AddState;
        /// <summary>
        /// UserId, not ID, is the value the friend cell passes to AddFriend_Event when its add
        /// button is clicked.
        /// </summary>
        public string UserId;
        public System.Action<string> AddFriend_Event;

        public QiFriendData(string _name, string _id, string _userid, string _useravatarspritepath, string _belongapp, string _addstate, System.Action<string> _addclick) {
            UserName = _name;
            ID = _id;
            UserAvatarSpritePath = _useravatarspritepath;
            BeLongApp = _belongapp;
            AddFriend_Event = _addclick;
            UserId = _userid;
            AddState = _addstate;
        }
    }

    public class FloorData : Data {
    }
}

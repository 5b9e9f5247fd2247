/*
 * Row data for the 4D list. Data is an empty base shared by the row kinds, and QFourData holds one
 * entry's fields along with the delete, select and long-press callbacks the row raises. FloorData
 * marks a row that has no fields.
 */
using System;

namespace QFourD
{
    public class Data
    {

    }

    public class QFourData : Data
    {
        public string id;
        public string coverUrl;
        public string title;
        public int isShared;
        public int roomType;
        public string createTime;
        public System.Action<string> DeleteEvent;
        public System.Action<QFourData> SelectEvent;
        public System.Action<QCItem> LongPressEvent;
        /// <summary>
        /// Copies the received message one field at a time, with roomtype landing in roomType, and
        /// keeps the three callbacks for the row to invoke.
        /// </summary>
        public QFourData(FourDMessage data,System.Action<string> _deletevent,
                        System.Action<QFourData> _selectevent,
                        System.Action<QCItem> _longpressevent)
        {
            id = data.id;
            coverUrl = data.coverUrl;
            title = data.title;
            isShared = data.isShared;
            roomType = data.roomtype;
            createTime = data.createTime;
            DeleteEvent = _deletevent;
            SelectEvent = _selectevent;
            LongPressEvent = _longpressevent;
        }

        /// <summary>
        /// Sets only id and coverUrl; the other fields keep their defaults and all callbacks stay
        /// null.
        /// </summary>
        public QFourData(string _id,string _Userurl)
        {
            id = _id;
            coverUrl = _Userurl;
        }
    }

    public class FloorData : Data
    {
        
    }


    
}

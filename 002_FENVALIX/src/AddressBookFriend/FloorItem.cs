/*
 * Floor separator cell that only sets its recycle identifier.
 */
namespace AddressBookFriend {
    public class FloorItem : Item {
        private void Awake() {
            cellIdentifier = "Floor";
        }
    }
}

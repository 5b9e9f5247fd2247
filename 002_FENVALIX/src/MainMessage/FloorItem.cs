/*
 * Cell view that only sets its identifier to "Floor" in Awake.
 */
namespace MainMessage
{
    public class FloorItem : Item
    {
        public FloorItem()
        {
        }

        private void Awake()
        {
            cellIdentifier = "Floor";
        }
    }
}

/*
 * Slot whose length, width and height are each a settable SizeRange.
 */
namespace FENVALIX.House
{
    public interface IHouseSlot
    {
        SizeRange length { get; set; }
	    SizeRange width { get; set; }
	    SizeRange height { get; set; }
    }
}

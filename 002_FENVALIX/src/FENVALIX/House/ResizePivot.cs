namespace FENVALIX.House
{
    // This defines the position where we want our pivot/origin at
    // when resizing the house element.
    // MINIMUM-> ORIGIN, MIDDLE-> CENTER, MAXIMUM->2
    // ORIGIN POINT AT THE POSITION OF WHERE THE PARENT WAS RELATIVE TO
    // THIS CHILD. 
    // This is used to tell the house element our origin for resizing.
    public enum ResizePivot
    {
        /// <summary>
        /// The order of the three members fixes their underlying values at 0, 1 and 2, so stored or
        /// cast values depend on it.
        /// </summary>
        MINIMUM,
        MIDDLE,
        MAXIMUM
    }
}

namespace FENVALIX.QJO.Constants
{
    /// <summary>
    /// Prefixes of prefab names, used to remove the prefixes from QJO
    /// </summary>
    public class QJObjectStartsChar
    {
        /// <summary>
        /// Prefixes overlap: "F" is a prefix of "FF", "M_" of none, "MH" of "MH_". Any matching
        /// must test the longer ones first.
        /// </summary>
        public const string GLibMat = "G";
        public const string ALibMat = "A";
        public const string BLibMat = "B";
        public const string CLibMat = "C";
        public const string FLibMat = "F";
        public const string Slot = "S";
        public const string NormalMat = "FF";
        public const string NormalMatPart = "MH";
        public const string MaterialPart1 = "MH_";
        public const string MaterialPart2 = "M_";
        /// <summary>
        /// "S" is also a prefix of "SHS".
        /// </summary>
        public const string SlotHouse = "SHS";
    }
}

/*
 * Keeps the page color palette as public static hex strings, which the stylesheet builder reads
 * each time it runs.
 */
namespace GarviRa.HSMLib
{
    public class Colors
    {
        public Colors()
        {
        }

        /// <summary>
        /// Values carry no '#', because the CSS text in GetCSS already puts one before each
        /// placeholder.
        /// </summary>
        public static string OperationPossibleColor = "1BA1E2";
        public static string OperationImpossibleColor = "c0c0c0";
        public static string CurrentStateBackColor = "FF0097";
        public static string AccessibleStatesBackColor = "8CBF26";
        public static string InAccessibleStatesBackColor = "c0c0c0";

        public static string CurrentStateForeColor = "ffffff";
        public static string AccessibleStatesForeColor = "ffffff";
        public static string InAccessibleStatesForeColor = "000000";
    }
}

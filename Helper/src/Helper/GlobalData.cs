namespace Helper
{
    public static class GlobalData
    {
        // Status 1 to 14 from the control centre, shown as letters.
        private static readonly string[] Letters = { "A", "E", "C", "F", "H", "J", "L", "P", "U", "c", "d", "h", "o", "u" };

        /// <summary>
        /// Letter of a control-centre status, e.g. 1 gives "A", 9 gives "U"; numbers without a
        /// letter are shown as they are.
        /// </summary>
        public static string NumberToDisplay(int status)
        {
            if (status >= 1 && status <= Letters.Length)
            {
                return Letters[status - 1];
            }
            return status.ToString();
        }

        public static string NumberToDisplay(string status)
        {
            int n;
            return int.TryParse(status, out n) ? NumberToDisplay(n) : status;
        }
    }
}

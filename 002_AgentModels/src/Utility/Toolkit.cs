namespace Agent.Utility
{
    public static class Toolkit
    {
        /// <summary>
        /// Trims the value; null stays null.
        /// </summary>
        public static string Trim(string value)
        {
            return value?.Trim();
        }
    }
}

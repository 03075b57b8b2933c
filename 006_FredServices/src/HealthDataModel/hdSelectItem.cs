namespace HealthDataModel
{
    /// <summary>
    /// A text and value pair, e.g. a facility code and its resident count.
    /// </summary>
    public class hdSelectItem
    {
        public string Text { get; set; }
        public int Value { get; set; }

        public hdSelectItem(string text, int value)
        {
            Text = text;
            Value = value;
        }
    }
}

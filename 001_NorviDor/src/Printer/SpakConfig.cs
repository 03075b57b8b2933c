/*
 * Integer settings for bubble top, left, width, height and gap, kept as plain properties.
 */
namespace NorviDor.Printer
{
    public class SpakConfig
    {
		public int BubbleTop { get; set; }
		public int BubbleLeft { get; set; }
		public int BubbleWidth { get; set; }
		public int BubbleHeight { get; set; }        
		public int BubbleGap { get; set; }
    }
}

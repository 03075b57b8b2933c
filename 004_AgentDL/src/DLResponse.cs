/*
 * Result holder; its constructor sets ReturnCode 0 and an empty Message.
 */
namespace Agent.DL
{
    public class DLResponse
    {
        public int ReturnCode { get; set; }
        public string Message { get; set; }
        public DLResponse()
        {
            ReturnCode = 0;
            Message = "";
        }
    }
}

namespace HealthDataModel
{
    using System;

    /// <summary>
    /// The outcome of a change: Message, or the error it failed with.
    /// </summary>
    public class hdResponse
    {
        public string Message { get; set; } = "";

        public void SetException(Exception ex)
        {
            Message = ex.Message;
        }
    }
}

namespace Agent.Models
{
    /// <summary>
    /// Marks the objects the agent exports.
    /// </summary>
    public interface IObject
    {
    }
}

namespace PlPlacer.Models
{
    /// <summary>
    /// Base of the messages passed between view models (SelectionMessage). No code in the tree reads
    /// a member of the base itself.
    /// </summary>
    public class MessageBase
    {
    }
}

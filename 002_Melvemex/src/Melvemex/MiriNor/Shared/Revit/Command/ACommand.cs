namespace Melvemex.MiriNor.Shared.Revit.Command
{
    /// <summary>
    /// Base of the MiriNor model commands (such as the pipe-length export): a command is built with
    /// what it works on and then run by its own methods.
    /// </summary>
    public abstract class ACommand
    {
    }
}

namespace HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA
{
    /// <summary>
    /// The window manager as the loader registers it a third time under key 1718, beside its
    /// message boxes (IMessageBoxProvider); nothing in the tree resolves it or calls a member through it.
    /// </summary>
    public interface IRegisteredWindowManager
    {
    }
}

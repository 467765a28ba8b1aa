namespace CommandServices
{
    /// <summary>
    /// The step the command base (PLBMCBPI…) runs last, after both setup steps (implemented by
    /// AIPJDCHB….FNIKGEHK…).
    /// </summary>
    public interface ICommandBody
    {
        void Run();
    }
}

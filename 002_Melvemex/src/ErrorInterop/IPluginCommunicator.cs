namespace ErrorInterop
{
    /// <summary>
    /// The error channel that native code is handed (PluginCommunicatorProvider), implemented by PluginCommunicator:
    /// one call reports an error (null clears it), the other takes the pending error and clears it.
    /// </summary>
    public interface IPluginCommunicator
    {
        void ReportError(IErrorInfo orignalExceptionEx);

        IErrorInfo TakeError();
    }
}

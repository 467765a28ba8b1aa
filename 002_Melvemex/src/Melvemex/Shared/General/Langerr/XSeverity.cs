namespace Melvemex.Shared.General.Langerr
{
    /// <summary>How grave a coded error is; the exception's message names it (other values read as unknown).</summary>
    public enum XSeverity
    {
        XERROR,
        XWARNING,
        XUSERNOTIFY,
        XFATALERROR,
        /// <summary>A failed check that ends the running command.</summary>
        CommandFatal
    }
}

namespace MBNKPCBOGLOEFCINLGLOIJKGIPKEDIDOKOLG
{
    using System;
    using Autodesk.Revit.UI.Events;

    /// <summary>
    /// Attaches and detaches handlers on Revit's Idling event (implemented by KLKIGDGD…, registered by
    /// the command setup LLALAFMO…); the two members its callers use.
    /// </summary>
    public interface CKOIDAAJDIGKFIIDGLDEMPLEIDFAIGLNJMIN
    {
        /// <summary>Adds the handler to the Idling event.</summary>
        void ICIEHCECFFBHCBOCPLIAJNDMMHMDCIHAOINO(EventHandler<IdlingEventArgs> handler);

        /// <summary>Removes the handler from the Idling event.</summary>
        void GJOFKMBDLAFAACNEMGACCFEMGIFBGIHJGBGC(EventHandler<IdlingEventArgs> handler);
    }
}

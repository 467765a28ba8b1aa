namespace RevitServices
{
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Events;
    using PlacerContracts;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Thin wrapper that attaches and detaches handlers on the UIApplication Idling event.
    /// </summary>
    public class IdlingHandlerRegistry : IIdlingHandlerRegistry
    {
        private readonly UIApplication uiApplication;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IdlingHandlerRegistry(UIApplication uiApplication)
        {
            if (uiApplication == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9602));
            }

            this.uiApplication = uiApplication;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddIdlingHandler(EventHandler<IdlingEventArgs> handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14190));
            }

            // Each call adds one more subscription, so a handler added twice runs twice per idle
            // tick and needs two removals.
            this.uiApplication.Idling += handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveIdlingHandler(EventHandler<IdlingEventArgs> handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14190));
            }

            // The handler must be the same delegate instance that was added, or the removal has no
            // effect.
            this.uiApplication.Idling -= handler;
        }
    }
}

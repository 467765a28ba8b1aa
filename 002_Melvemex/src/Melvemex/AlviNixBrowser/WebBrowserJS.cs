using System;
using System.Web.Script.Serialization;

namespace Melvemex.AlviNixBrowser
{
    /// <summary>Define your own JavaScript / C# interface inside the class marked as [ComVisible(True)].</summary>
    /// <remarks>
    /// Use the public and private keyword to define which members should show up in JavaScript.
    /// Only public members are visible from JavaScript.
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class WebBrowserJS
    {

        internal event EventHandler<global::PlPlacer.ActionClickEventArgs> OnActionClick;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadAction(string strJson)
        {
            ExecuteAction(strJson, ActionType.Load);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PlaceAction(string strJson)
        {
            ExecuteAction(strJson, ActionType.Place);
        }

        #region Execute
        /// <summary>Executes the action.</summary>
        /// <param name="strJson">The string json.</param>
        /// <param name="actionType">Type of the action.</param>
        /// <exception cref="System.ArgumentNullException">strJson</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExecuteAction(string strJson, ActionType actionType)
        {
            // Blank input is the only failure that leaves this method; everything inside the try
            // block ends silently.
            if (string.IsNullOrWhiteSpace(strJson))
            {
                throw new ArgumentNullException("strJson");
            }

            // Parse errors and exceptions thrown by OnActionClick handlers are swallowed here, so
            // the page gets no error back.
            try
            {
                var serializer = new JavaScriptSerializer();
                DTOContentBrowserElements model = serializer.Deserialize<DTOContentBrowserElements>(strJson);

                // A request with no links raises no event; a missing URLS list also ends without
                // one, through the catch below.
                if (model == null || model.URLS.Count <= 0)
                    return;

                // With no subscriber the request is dropped.
                OnActionClick?.Invoke(this, new global::PlPlacer.ActionClickEventArgs(actionType, model.URLS));
            }
            catch { }
        }
        #endregion
    }

}

using System;
using System.Collections.Generic;
using Melvemex.AlviNixBrowser;

namespace PlPlacer
{
    public class ActionClickEventArgs : EventArgs
    {
        private readonly ActionType _actionType;
        private readonly IList<DTOContentBrowserElement> _elements;

        public ActionClickEventArgs(
                ActionType actionType,
                IList<DTOContentBrowserElement> elements)
        {
            _actionType = actionType;
            _elements =
                    elements;
        }

        public ActionType GetActionType()
        {
            return _actionType;
        }

        public IList<DTOContentBrowserElement> GetElements()
        {
            return _elements;
        }
    }
}

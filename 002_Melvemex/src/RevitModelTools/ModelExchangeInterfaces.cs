using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RevitModelTools
{
    [ComVisible(true), Guid("78C73E62-6FF0-4cb8-A5A7-C395F70A8BDE")]
    public interface IModelExchangeWriter
    {
        /// <summary>
        /// TryAdd returns a bool, so an entity that is not taken is reported by the return value
        /// and not by an exception.
        /// </summary>
        bool TryAdd(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.Element entity);
        /// <summary>
        /// The counter is passed by ref, so it adds to the count the caller already holds.
        /// </summary>
        void Write(Autodesk.Revit.DB.Document doc, int modelID, Melvemex.Shared.General.DataLayer.ExchangeSystem.IExchangeElementCollection structures, IList keys, IList values, ref int shareParametersNotExisted);
    }

    [ComVisible(true), Guid("DEC4684D-1747-4945-9981-0539875BDB3B")]
    public interface IModelExchangeReader
    {
        bool TryAdd(Melvemex.Shared.General.DataLayer.ExchangeSystem.IExchangeElement entity);
        /// <summary>
        /// Messages for the user are added to the list the caller passes in.
        /// </summary>
        void Read(Autodesk.Revit.UI.UIApplication uiApp, int modelID, IList keys, IList values, IList<Melvemex.Shared.General.DataLayer.ExchangeSystem.ExchangeUserNotification> messages, ref int shareParametersNotExisted);
    }

    public interface IFamilyConverter
    {
        bool CanConvert(Autodesk.Revit.DB.FamilySymbol item);
        /// <summary>
        /// The family symbol is passed by ref, so Convert may replace it and the caller must use
        /// the new value.
        /// </summary>
        void Convert(Autodesk.Revit.UI.UIApplication uiApp, Autodesk.Revit.DB.Document doc, ref Autodesk.Revit.DB.FamilySymbol item);
    }
}

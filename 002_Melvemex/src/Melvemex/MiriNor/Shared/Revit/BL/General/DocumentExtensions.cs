using System;
using Autodesk.Revit.DB;
using Utilities;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    public static class DocumentExtensions
    {
        /// <summary>Runs the edit in a new transaction (NewTransaction.Yes) or in the one already open.</summary>
        public static void GetOrStartTransaction(this Document document, NewTransaction newTransaction, Action action)
        {
            TransactionHelper.Execute(document, newTransaction, action);
        }
    }
}

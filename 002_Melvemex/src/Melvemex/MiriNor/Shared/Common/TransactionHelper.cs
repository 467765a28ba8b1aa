using System;
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace Melvemex.MiriNor.Shared.Common
{
    /// <summary>Runs a model edit in a named transaction (committed, or rolled back when it throws).</summary>
    public static class TransactionHelper
    {
        public static void Wrap(Document document, string transactionName, Action action) =>
            DaltavoTransactionWrapper.Wrap(document, transactionName, action);

        public static TResult Wrap<TResult>(Document document, string transactionName, Func<TResult> function) =>
            DaltavoTransactionWrapper.Wrap(document, transactionName, function);
    }
}

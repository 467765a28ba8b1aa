using System;
using Autodesk.Revit.DB;

namespace TransactionHelpers
{
    /// <summary>
    /// The named transaction the placer, the transition replacer and the node solver run their model changes in:
    /// RevitTransactions.TransactionWrapper.Wrap under this name.
    /// </summary>
    public static class NamedTransaction
    {
        public static void Wrap(Document document, string transactionName, Action action) => RevitTransactions.TransactionWrapper.Wrap(document, transactionName, action);

        public static void Wrap(Document document, string transactionName, IFailuresPreprocessor failuresPreprocessor, Action actionTry, Action actionCatch = null, Action actionFinally = null) =>
            RevitTransactions.TransactionWrapper.Wrap(document, transactionName, failuresPreprocessor, actionTry, actionCatch, actionFinally);

        public static TResult Wrap<TResult>(Document document, string transactionName, Func<TResult> function) => RevitTransactions.TransactionWrapper.Wrap(document, transactionName, function);
    }
}

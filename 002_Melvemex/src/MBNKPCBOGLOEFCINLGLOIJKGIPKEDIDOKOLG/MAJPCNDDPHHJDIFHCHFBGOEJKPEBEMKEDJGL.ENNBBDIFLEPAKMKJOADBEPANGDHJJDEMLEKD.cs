using System;
using Autodesk.Revit.DB;

namespace MAJPCNDDPHHJDIFHCHFBGOEJKPEBEMKEDJGL
{
    /// <summary>
    /// The named transaction the placer, the transition replacer and the node solver run their model changes in:
    /// RevitTransactions.TransactionWrapper.Wrap under this name.
    /// </summary>
    public static class ENNBBDIFLEPAKMKJOADBEPANGDHJJDEMLEKD
    {
        public static void Wrap(Document document, string transactionName, Action action) => RevitTransactions.TransactionWrapper.Wrap(document, transactionName, action);
    }
}

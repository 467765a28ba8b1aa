/*
 * Runs an action or function inside a Revit TransactionGroup, so the transactions it commits are
 * merged into one undo entry on success or all undone when it throws.
 */
using System;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    public static class TransactionGroupWrapper
    {
        public static void Wrap(Autodesk.Revit.DB.Document document, string strGroupName, Action action)
        {
            Autodesk.Revit.DB.TransactionGroup transactionGroup = new Autodesk.Revit.DB.TransactionGroup(document, strGroupName);
            try
            {
                transactionGroup.Start();

                action();

                // Assimilate merges the inner transactions into one entry named by strGroupName.
                transactionGroup.Assimilate();
            }
            catch
            {
                // On any exception the group is rolled back, undoing every transaction committed
                // inside it, and the exception is rethrown unchanged.
                transactionGroup.RollBack();
                throw;
            }
        }

        public static TResult Wrap<TResult>(Autodesk.Revit.DB.Document document, string strGroupName, Func<TResult> function)
        {
            TResult result = default(TResult);
            Autodesk.Revit.DB.TransactionGroup transactionGroup = new Autodesk.Revit.DB.TransactionGroup(document, strGroupName);
            try
            {
                transactionGroup.Start();

                result = function();

                transactionGroup.Assimilate();
            }
            catch
            {
                transactionGroup.RollBack();
                throw;
            }
            return result;
        }
    }
}

/*
 * Runs caller code against a Revit document, optionally inside a transaction. With
 * NewTransaction.Yes, each method starts a Transaction named either TransactionCalculateParcel or
 * a localized string, runs the delegate, and commits, optionally with a failures preprocessor and
 * clear-after-rollback. On any exception it rolls back and rethrows. With any other value the
 * delegate runs directly, so the caller must already hold an open transaction for model changes.
 * The TransactionGroup methods wrap several inner transactions instead, either merging them into
 * one or discarding them all.
 */
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.Shared.General.LanguageSystem;
using System;

namespace Utilities
{
    public static class TransactionHelper
    {
        /// <summary>
        /// Transaction name used by every overload that is not given a localized comment id.
        /// </summary>
        private static readonly string TransactionName = "TransactionCalculateParcel";

        /// <summary>
        /// Returns the commit status, or Uninitialized when no transaction is opened here; a commit
        /// that ends rolled back comes back as a status, not as an exception.
        /// </summary>
        public static TransactionStatus Execute(Document document, NewTransaction transaction, Action executeInTransaction)
        {
            var result = TransactionStatus.Uninitialized;
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, TransactionName))
                {
                    try
                    {
                        transaction2.Start();
                        executeInTransaction();
                        result = transaction2.Commit();
                    }
                    catch
                    {
                        // Rolling back first means a failed delegate leaves no half-applied
                        // changes; the bare throw then keeps the original exception and stack.
                        transaction2.RollBack();
                        throw;
                    }
                }
            }
            else
            {
                executeInTransaction();
            }

            return result;
        }

        /// <summary>
        /// Same flow as the first overload, but the transaction name is looked up by
        /// transactionCommentId through LanguageSingleton so the undo entry shows localized text;
        /// the commit status is dropped.
        /// </summary>
        public static void Execute(Document document, NewTransaction transaction, int transactionCommentId, Action executeInTransaction)
        {
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, LanguageSingleton.LoadString(transactionCommentId)))
                {
                    try
                    {
                        transaction2.Start();
                        executeInTransaction();
                        transaction2.Commit();
                        return;
                    }
                    catch
                    {
                        transaction2.RollBack();
                        throw;
                    }
                }
            }

            // Reached only without NewTransaction.Yes, since the transaction branch either returns
            // or rethrows.
            executeInTransaction();
        }

        /// <summary>
        /// A null failuresPreprocessor falls back to a plain Commit; otherwise the preprocessor is
        /// attached to this transaction's failure handling options before committing.
        /// </summary>
        public static void Execute(Document document, NewTransaction transaction, IFailuresPreprocessor failuresPreprocessor, Action executeInTransaction)
        {
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, TransactionName))
                {
                    try
                    {
                        transaction2.Start();
                        executeInTransaction();
                        if (failuresPreprocessor != null)
                        {
                            // SetFailuresPreprocessor returns the options object, which lets the
                            // call chain straight into Commit.
                            transaction2.Commit(transaction2.GetFailureHandlingOptions().SetFailuresPreprocessor(failuresPreprocessor));
                        }
                        else
                        {
                            transaction2.Commit();
                        }

                        return;
                    }
                    catch
                    {
                        transaction2.RollBack();
                        throw;
                    }
                }
            }

            executeInTransaction();
        }

        /// <summary>
        /// Here the preprocessor is passed on as given, and SetClearAfterRollback(true) asks that
        /// posted failures be cleared if the commit ends in a rollback; returns the commit status,
        /// or Uninitialized when no transaction is opened here.
        /// </summary>
        public static TransactionStatus ExecuteWithClearAfterRollback(Document document, NewTransaction transaction, IFailuresPreprocessor failuresPreprocessor, Action executeInTransaction)
        {
            var result = TransactionStatus.Uninitialized;
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, TransactionName))
                {
                    try
                    {
                        transaction2.Start();
                        executeInTransaction();
                        var failureHandlingOptions = transaction2.GetFailureHandlingOptions();
                        failureHandlingOptions.SetFailuresPreprocessor(failuresPreprocessor);
                        failureHandlingOptions.SetClearAfterRollback(true);
                        result = transaction2.Commit(failureHandlingOptions);
                    }
                    catch
                    {
                        transaction2.RollBack();
                        throw;
                    }
                }
            }
            else
            {
                executeInTransaction();
            }

            return result;
        }

        /// <summary>
        /// Combines the localized name of the comment-id overload with the optional preprocessor of
        /// the overload above.
        /// </summary>
        public static void Execute(Document document, NewTransaction transaction, int transactionCommentId, IFailuresPreprocessor failuresPreprocessor, Action executeInTransaction)
        {
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, LanguageSingleton.LoadString(transactionCommentId)))
                {
                    try
                    {
                        transaction2.Start();
                        executeInTransaction();
                        if (failuresPreprocessor != null)
                        {
                            transaction2.Commit(transaction2.GetFailureHandlingOptions().SetFailuresPreprocessor(failuresPreprocessor));
                        }
                        else
                        {
                            transaction2.Commit();
                        }

                        return;
                    }
                    catch
                    {
                        transaction2.RollBack();
                        throw;
                    }
                }
            }

            executeInTransaction();
        }

        /// <summary>
        /// Returns the delegate's value, taken straight from the delegate when no transaction is
        /// opened; if the delegate throws, nothing is returned because the exception is rethrown
        /// after rollback.
        /// </summary>
        public static TReturnValue Execute<TReturnValue>(Document document, NewTransaction transaction, Func<TReturnValue> executeInTransaction)
        {
            var returnValue = default(TReturnValue);
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, TransactionName))
                {
                    try
                    {
                        transaction2.Start();
                        returnValue = executeInTransaction();
                        transaction2.Commit();
                    }
                    catch
                    {
                        transaction2.RollBack();
                        throw;
                    }
                }
            }
            else
            {
                returnValue = executeInTransaction();
            }

            return returnValue;
        }

        /// <summary>
        /// Same as the generic overload above plus the optional preprocessor; the commit status is
        /// not reported, so a rolled-back commit still returns the delegate's value.
        /// </summary>
        public static TReturnValue Execute<TReturnValue>(Document document, NewTransaction transaction, IFailuresPreprocessor failuresPreprocessor, Func<TReturnValue> executeInTransaction)
        {
            var returnValue = default(TReturnValue);
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, TransactionName))
                {
                    try
                    {
                        transaction2.Start();
                        returnValue = executeInTransaction();
                        if (failuresPreprocessor != null)
                        {
                            transaction2.Commit(transaction2.GetFailureHandlingOptions().SetFailuresPreprocessor(failuresPreprocessor));
                        }
                        else
                        {
                            transaction2.Commit();
                        }
                    }
                    catch
                    {
                        transaction2.RollBack();
                        throw;
                    }
                }
            }
            else
            {
                returnValue = executeInTransaction();
            }

            return returnValue;
        }

        /// <summary>
        /// Delegates to ExecuteWithStatus and keeps only the value, discarding the commit status.
        /// </summary>
        public static TReturnValue ExecuteWithClearAfterRollback<TReturnValue>(Document document, NewTransaction transaction, IFailuresPreprocessor failuresPreprocessor, Func<TReturnValue> executeInTransaction)
            => ExecuteWithStatus(document, transaction, failuresPreprocessor, executeInTransaction).Item1;

        /// <summary>
        /// Pairs the delegate's value with the commit status, so callers can tell a value from a
        /// rolled-back commit apart from a committed one; Item2 is Uninitialized when no
        /// transaction was opened here.
        /// </summary>
        public static Tuple<TReturnValue, TransactionStatus> ExecuteWithStatus<TReturnValue>(Document document, NewTransaction transaction, IFailuresPreprocessor failuresPreprocessor, Func<TReturnValue> executeInTransaction)
        {
            var returnValue = default(TReturnValue);
            var result = TransactionStatus.Uninitialized;
            if (transaction == NewTransaction.Yes)
            {
                using (var transaction2 = new Transaction(document, TransactionName))
                {
                    try
                    {
                        transaction2.Start();
                        returnValue = executeInTransaction();
                        var failureHandlingOptions = transaction2.GetFailureHandlingOptions();
                        failureHandlingOptions.SetFailuresPreprocessor(failuresPreprocessor);
                        failureHandlingOptions.SetClearAfterRollback(true);
                        result = transaction2.Commit(failureHandlingOptions);
                    }
                    catch
                    {
                        transaction2.RollBack();
                        throw;
                    }
                }
            }
            else
            {
                returnValue = executeInTransaction();
            }

            return new Tuple<TReturnValue, TransactionStatus>(returnValue, result);
        }

        /// <summary>
        /// Assimilate merges the group's inner transactions into one undo entry under title; on an
        /// exception the whole group is rolled back and the exception rethrown.
        /// </summary>
        public static void ExecuteInGroup(Document document, string title, Action executeInTransaction)
        {
            using (var transaction = new TransactionGroup(document, title))
            {
                try
                {
                    transaction.Start();
                    executeInTransaction();
                    transaction.Assimilate();
                }
                catch
                {
                    transaction.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// The finally block rolls back the group whether the delegate succeeds or throws, so every
        /// change made by inner transactions is discarded; only values the delegate keeps outside
        /// the document survive.
        /// </summary>
        public static void ExecuteAndRollBack(Document document, Action executeInTransaction)
        {
            using (var transaction = new TransactionGroup(document, TransactionName))
            {
                try
                {
                    transaction.Start();
                    executeInTransaction();
                }
                finally
                {
                    transaction.RollBack();
                }
            }
        }
    }
}

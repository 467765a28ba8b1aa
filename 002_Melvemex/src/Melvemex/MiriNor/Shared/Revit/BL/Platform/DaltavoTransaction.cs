/*
 * Keeps one nesting-aware transaction per Revit document so callers can open and close edit steps
 * without knowing whether an outer step is already open. The first Start on the shared instance
 * opens a Revit Transaction, and each later Start while anything is open pushes a SubTransaction.
 * Commit and RollBack close the innermost open step. Once no step remains, the instance leaves the
 * pool, so starts and ends must pair in last-in, first-out order.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    public class DaltavoTransaction
    {
        /// <summary>
        /// Static and keyed by document, so all callers working on one document share one stack of
        /// open steps.
        /// </summary>
        private static Dictionary<Document, DaltavoTransaction> _transactionPool = new Dictionary<Document, DaltavoTransaction>();

        private Transaction _rootTransaction;

        private Stack<SubTransaction> _subTransactions;

        private Document _document;

        /// <summary>
        /// True when nothing is open; the end paths use it to reject ending with nothing open and
        /// to decide when to leave the pool.
        /// </summary>
        private bool IsDone => _rootTransaction == null && _subTransactions.Count == 0;

        private DaltavoTransaction(Document document)
        {
            _subTransactions = new Stack<SubTransaction>();
            _document = document;
        }

        /// <summary>
        /// Creates and registers an instance on first use for a document; it stays pooled until an
        /// end leaves no step open.
        /// </summary>
        public static DaltavoTransaction GetTransaction(Document document)
        {
            DaltavoTransaction daltavoTransaction = null;
            if (!_transactionPool.TryGetValue(document, out daltavoTransaction))
            {
                daltavoTransaction = new DaltavoTransaction(document);
                _transactionPool.Add(document, daltavoTransaction);
            }
            return daltavoTransaction;
        }

        public TransactionStatus Start(string strName)
        {
            TransactionStatus status = TransactionStatus.Uninitialized;
            // Anything already open makes this call nested, so it becomes a SubTransaction and
            // strName is not used.
            if (_rootTransaction != null || _subTransactions.Count > 0)
            {
                SubTransaction subTransaction = new SubTransaction(_document);
                status = subTransaction.Start();
                _subTransactions.Push(subTransaction);
            }
            else
            {
                try
                {
                    _rootTransaction = new Transaction(_document, strName);
                    status = _rootTransaction.Start();
                }
                catch
                {
                    // If the root Transaction cannot be created or started, the step opens as a
                    // SubTransaction with no root, so failure handling options and GetName are
                    // then unavailable.
                    _rootTransaction = null;
                    SubTransaction subTransaction = new SubTransaction(_document);
                    status = subTransaction.Start();
                    _subTransactions.Push(subTransaction);
                }
            }
            return status;
        }

        public TransactionStatus Commit()
        {
            return HandleTransactionEnd(CommitTransaction);
        }

        public TransactionStatus RollBack()
        {
            return HandleTransactionEnd(RollBackTransaction);
        }

        public FailureHandlingOptions GetFailureHandlingOptions()
        {
            FailureHandlingOptions failureHandlingOptions = null;
            // Failure handling options belong only to the root transaction; with no root this
            // returns null, and SetFailureHandlingOptions below returns false.
            if (_rootTransaction != null)
            {
                failureHandlingOptions = _rootTransaction.GetFailureHandlingOptions();
            }
            return failureHandlingOptions;
        }

        public bool SetFailureHandlingOptions(FailureHandlingOptions options)
        {
            if (_rootTransaction != null)
            {
                _rootTransaction.SetFailureHandlingOptions(options);
                return true;
            }
            return false;
        }

        public TransactionStatus GetStatus()
        {
            // The innermost open step decides the result: with a root and two sub steps open, the
            // second sub step's status is returned.
            if (_rootTransaction != null && _subTransactions.Count == 0)
            {
                return _rootTransaction.GetStatus();
            }
            if (_subTransactions.Count > 0)
            {
                return _subTransactions.Peek().GetStatus();
            }
            return TransactionStatus.Uninitialized;
        }

        public string GetName()
        {
            if (_rootTransaction != null)
            {
                return _rootTransaction.GetName();
            }
            return string.Empty;
        }

        /// <summary>
        /// The pool entry is removed in finally, so even an end that throws still releases the
        /// document once no step is left open.
        /// </summary>
        private TransactionStatus HandleTransactionEnd(Func<TransactionStatus> func)
        {
            try
            {
                return func();
            }
            finally
            {
                if (IsDone)
                {
                    _transactionPool.Remove(_document);
                }
            }
        }

        private TransactionStatus CommitTransaction()
        {
            TransactionStatus transactionStatus = TransactionStatus.Uninitialized;
            if (IsDone)
            {
                throw new Exception(EncryptedStrings.Get(192056));
            }
            // The root is ended only after every sub step is gone: after Start, Start, the first
            // Commit ends the sub step, and the second commits and disposes the root, which makes
            // IsDone true.
            if (_subTransactions.Count == 0 && _rootTransaction != null)
            {
                if (!_rootTransaction.HasStarted())
                {
                    throw new Exception(EncryptedStrings.Get(192132));
                }
                transactionStatus = _rootTransaction.Commit();
                _rootTransaction.Dispose();
                _rootTransaction = null;
            }
            else
            {
                SubTransaction subTransaction = _subTransactions.Peek();
                if (!subTransaction.HasStarted())
                {
                    throw new Exception(EncryptedStrings.Get(192132));
                }
                transactionStatus = subTransaction.Commit();
                _subTransactions.Pop();
                subTransaction.Dispose();
            }
            return transactionStatus;
        }

        private TransactionStatus RollBackTransaction()
        {
            TransactionStatus transactionStatus = TransactionStatus.Uninitialized;
            // Unlike Commit, which throws when nothing is open, rolling back with nothing open
            // only logs and returns Error.
            if (IsDone)
            {
                Logger.write_error(EncryptedStrings.Get(253990));
                return TransactionStatus.Error;
            }
            if (_subTransactions.Count == 0 && _rootTransaction != null)
            {
                // A root that never started is still disposed and cleared, letting the instance
                // become done.
                if (!_rootTransaction.HasStarted())
                {
                    _rootTransaction.Dispose();
                    _rootTransaction = null;
                    Logger.write_error(EncryptedStrings.Get(254070));
                    return TransactionStatus.Error;
                }
                try
                {
                    transactionStatus = _rootTransaction.RollBack();
                    return transactionStatus;
                }
                finally
                {
                    _rootTransaction.Dispose();
                    _rootTransaction = null;
                }
            }
            // The innermost sub step is popped before its started check, so it leaves the stack on
            // either path.
            SubTransaction subTransaction = _subTransactions.Pop();
            if (!subTransaction.HasStarted())
            {
                Logger.write_error(EncryptedStrings.Get(254070));
                return TransactionStatus.Error;
            }
            transactionStatus = subTransaction.RollBack();
            subTransaction.Dispose();
            return transactionStatus;
        }
    }
}

/*
 * Keeps one manager per Revit Document that turns nested Start calls into a standard Transaction
 * at the bottom with SubTransactions stacked above it. GetInstance looks up or creates the manager
 * in the static Instances map. Start opens a standard transaction when nothing is open and
 * otherwise pushes a sub-transaction, while Commit and RollBack each close the innermost open
 * level, so every Start must be paired with one of them, innermost first. Both run through
 * Execute, which drops the manager from Instances once nothing is open, so the next GetInstance
 * for that document builds a fresh one.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace Transactions
{
    /// <summary>
    /// Only GetInstance creates managers, since the constructor is private.
    /// </summary>
    public class TransactionManager
    {
        #region Protected

        /// <summary>
        /// Shared by all documents; an entry lives from the first GetInstance for its document
        /// until Execute finds that manager idle.
        /// </summary>
        private static Dictionary<Document, TransactionManager>
            Instances;

        #endregion

        #region Private

        /// <summary>
        /// The bottom-level standard transaction, or null when none is open or when Start fell back
        /// to a sub-transaction; Commit and RollBack dispose it and reset it to null.
        /// </summary>
        private Transaction transaction;
        /// <summary>
        /// Used when trying to start nested standard transactions
        /// or when a standard transaction cannot be started
        /// </summary>
        private Stack<SubTransaction> subTransactions;
        /// <summary>
        /// The document every transaction and sub-transaction of this manager is created on, and
        /// the key Execute removes from Instances.
        /// </summary>
        private Document document;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsIdle()
        {
            // Idle means nothing is left to commit or roll back; Commit treats this as a caller
            // error, and Execute uses it to drop the manager from Instances.
            return transaction == null
                && subTransactions.Count == 0;
        }
        #endregion
        static TransactionManager()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // Filled once before any GetInstance call can read it.
            Instances
                = new Dictionary<Document, TransactionManager>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TransactionManager(Document document)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // A new manager starts idle: no transaction and an empty stack.
            subTransactions = new Stack<SubTransaction>();
            this.document = document;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TransactionManager GetInstance(Document document)
        {
            TransactionManager manager = null;
            // A missing entry, either on first use or after the manager was removed on going idle,
            // creates a new manager; otherwise the existing one is returned with whatever it has
            // open.
            if (!Instances.TryGetValue(document, out manager))
            {
                manager = new TransactionManager(document);
                Instances.Add(document, manager);
            }
            return manager;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TransactionStatus Start(string transactionName)
        {
            // A placeholder only; every branch below assigns the status returned by a Start call.
            TransactionStatus status = TransactionStatus.Uninitialized;

            // If there is already a started standard transaction add sub-transaction
            if (transaction != null || subTransactions.Count > 0)
            {
                // Nested call: the sub-transaction is pushed even when its Start returns a status
                // other than Started, so each Start that returns adds one level for a later Commit
                // or RollBack to remove. transactionName is not used on this path.
                SubTransaction SubTransaction = new SubTransaction(document);
                status = SubTransaction.Start();
                subTransactions.Push(SubTransaction);
            }
            // If this is the first transaction, start a standard transaction
            else
            {
                try
                {
                    // Only this bottom level carries a name, and it is what GetName returns.
                    transaction = new Transaction(document, transactionName);
                    status = transaction.Start();
                }
                catch
                {
                    // Any exception from creating or starting the standard transaction falls back
                    // to a sub-transaction at the bottom of the stack with no standard transaction
                    // under it, so GetName, GetFailureHandlingOptions and
                    // SetFailureHandlingOptions then find no transaction.
                    transaction = null;
                    SubTransaction SubTransaction = new SubTransaction(document);
                    status = SubTransaction.Start();
                    subTransactions.Push(SubTransaction);
                }
            }

            return status;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TransactionStatus Commit()
        {
            // Commit closes the innermost level: the standard transaction only when no
            // sub-transaction sits above it, otherwise the top of the stack.
            return Execute(() =>
            {
                TransactionStatus status = TransactionStatus.Uninitialized;

                // Has commit wrongly been called?
                if (IsIdle())
                {
                    // Commit with nothing open throws; Execute's finally still runs and removes
                    // the idle manager from Instances.
                    throw new Exception
                        (MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192056));
                }

                // No ongoing sub-transactions and no sub transactions queued
                if (subTransactions.Count == 0
                    && transaction != null)
                {
                    // Has a standard transaction been started that has not been committed
                    // or rolled back?
                    if (!transaction.HasStarted())
                    {
                        throw new Exception
                            (MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192132));
                    }

                    // Commit runs before Dispose and the reset to null, so if it throws the field
                    // keeps the transaction, the manager is not idle, and Execute leaves it in
                    // Instances.
                    status = transaction.Commit();

                    // Provide memory management hint to the Garbage Collector.
                    transaction.Dispose();
                    // The stack is already empty here, so clearing the field makes the manager
                    // idle and Execute then removes it.
                    transaction = null;
                }
                else
                {
                    // Has a sub-transaction been wrongly started?
                    SubTransaction SubTransaction = subTransactions.Peek();
                    // This branch means the stack is non-empty, because a non-idle manager with an
                    // empty stack took the branch above. Peek rather than Pop keeps the
                    // sub-transaction on the stack when the check fails or Commit throws; it is
                    // popped only after Commit returns.
                    if (!SubTransaction.HasStarted())
                    {
                        throw new Exception
                            (MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(192132));
                    }

                    status = SubTransaction.Commit();
                    subTransactions.Pop();

                    // Provide memory management hint to the Garbage Collector.
                    SubTransaction.Dispose();
                }

                return status;
            });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TransactionStatus RollBack()
        {
            return Execute(() =>
            {
                TransactionStatus status = TransactionStatus.Uninitialized;

                // First check if any ongoing or queued sub-transaction
                if (IsIdle())
                {
                    // Unlike Commit, rolling back with nothing open does not throw: it reports
                    // RolledBack, and Execute then removes the idle manager.
                    return TransactionStatus.RolledBack;
                }

                if (subTransactions.Count == 0
                    && transaction != null)
                {
                    // If a standard transaction has not been started, rollback cannot be done
                    if (!transaction.HasStarted())
                    {
                        // Provide memory management hint to the Garbage Collector.
                        transaction.Dispose();
                        transaction = null;

                        return TransactionStatus.RolledBack;
                    }

                    // The finally clears the field even when RollBack throws, so a failed rollback
                    // still leaves the manager idle and Execute removes it.
                    try
                    {
                        status = transaction.RollBack();
                    }
                    finally
                    {
                        // Provide memory management hint to the Garbage Collector.
                        // The standard transaction shall only be rolled back once
                        transaction.Dispose();
                        transaction = null;
                    }
                    return status;
                }

                // Reached only with a non-empty stack. Unlike Commit, the sub-transaction is
                // popped before its HasStarted check, so one that never started is removed from
                // the stack and RolledBack is reported.
                SubTransaction subTransaction = subTransactions.Pop();
                // No need to roll back if the  sub-transaction has not started
                if (!subTransaction.HasStarted())
                {
                    return TransactionStatus.RolledBack;
                }
                // Roll back queued sub-transaction
                status = subTransaction.RollBack();

                // Provide memory management hint to the Garbage Collector
                subTransaction.Dispose();

                return status;
            });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FailureHandlingOptions GetFailureHandlingOptions()
        {
            FailureHandlingOptions options = null;

            // Failure-handling options are read only from the standard transaction; with only
            // sub-transactions open, null is returned.
            if (transaction != null)
            {
                options = transaction.GetFailureHandlingOptions();
            }
            return options;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetFailureHandlingOptions(FailureHandlingOptions options)
        {
            // Returns false when there is no standard transaction, so callers can tell that the
            // options were not applied.
            if (transaction != null)
            {
                transaction.SetFailureHandlingOptions(options);
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TransactionStatus GetStatus()
        {
            // Reports the innermost level: the top sub-transaction when any exist, else the
            // standard transaction, else Uninitialized.
            if (transaction != null
                && subTransactions.Count == 0)
            {
                // The standard transaction has been either committed, rolled back or it is uninitialized
                return transaction.GetStatus();
            }

            if (subTransactions.Count > 0)
            {
                // An ongoing or queued subtransaction
                return subTransactions.Peek().GetStatus();
            }
            return TransactionStatus.Uninitialized;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetName()
        {
            // Returns the standard transaction's name even while sub-transactions are open above
            // it, and an empty string when there is none.
            if (transaction != null)
            {
                return transaction.GetName();
            }
            return string.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TransactionStatus Execute(Func<TransactionStatus> action)
        {
            try
            {
                // The finally runs whether the action returns or throws. Once nothing is open,
                // this manager is removed from Instances, so a caller still holding it is no
                // longer using the object GetInstance returns for that document.
                return action();
            }
            finally
            {
                if (IsIdle())
                {
                    Instances.Remove(document);
                }
            }
        }
    }
}

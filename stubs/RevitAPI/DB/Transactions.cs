// Plain stand-in for the Revit API (Revit can't be had here): transactions, sub-transactions,
// transaction groups and failure-handling options. As in Revit, one transaction at a time may be
// open on a document, a sub-transaction needs an open transaction, and disposing a started
// transaction rolls it back.
using System;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized = 0,
        Started = 1,
        RolledBack = 2,
        Committed = 3,
        Pending = 4,
        Error = 5,
        Proceed = 6
    }

    public enum FailureProcessingResult
    {
        Continue = 0,
        ProceedWithRollBack = 1,
        ProceedWithCommit = 2,
        WaitForUserInput = 3
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class FailuresAccessor
    {
        private readonly System.Collections.Generic.List<FailureMessageAccessor> messages =
            new System.Collections.Generic.List<FailureMessageAccessor>();

        public FailuresAccessor()
        {
        }

        /// <summary>The failures the transaction being committed has posted.</summary>
        public FailuresAccessor(System.Collections.Generic.IEnumerable<FailureMessageAccessor> posted)
        {
            messages.AddRange(posted);
        }

        /// <summary>The failures posted on <paramref name="document"/>, whose elements it may delete.</summary>
        public FailuresAccessor(Document document, System.Collections.Generic.IEnumerable<FailureMessageAccessor> posted) : this(posted)
        {
            this.document = document;
        }

        private readonly Document document;

        public Document GetDocument() => document;

        /// <summary>Deletes the elements from the document the failures were posted on.</summary>
        public void DeleteElements(System.Collections.Generic.IList<ElementId> idsToDelete)
        {
            foreach (ElementId id in idsToDelete)
            {
                document.Delete(id);
            }
        }

        public System.Collections.Generic.IList<FailureMessageAccessor> GetFailureMessages() =>
            new System.Collections.Generic.List<FailureMessageAccessor>(messages);

        /// <summary>Applies the failure's current resolution (deleting its failing elements for DeleteElements) and clears it.</summary>
        public void ResolveFailure(FailureMessageAccessor failure)
        {
            if (failure.CurrentResolutionType == FailureResolutionType.DeleteElements)
            {
                DeleteElements(new System.Collections.Generic.List<ElementId>(failure.GetFailingElementIds()));
            }
            messages.Remove(failure);
        }

        /// <summary>The highest severity among the failures being processed.</summary>
        public FailureSeverity GetSeverity() =>
            messages.Count == 0 ? FailureSeverity.None : System.Linq.Enumerable.Max(messages, message => message.GetSeverity());

        /// <summary>As in Revit, only a warning can be deleted.</summary>
        public void DeleteWarning(FailureMessageAccessor failure)
        {
            if (failure.GetSeverity() != FailureSeverity.Warning)
            {
                throw new Exceptions.ArgumentException("Only warnings can be deleted.");
            }
            messages.Remove(failure);
        }
    }

    public class FailureHandlingOptions
    {
        private IFailuresPreprocessor preprocessor;
        private bool clearAfterRollback;

        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor)
        {
            this.preprocessor = preprocessor;
            return this;
        }

        public IFailuresPreprocessor GetFailuresPreprocessor() => preprocessor;

        public FailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback)
        {
            this.clearAfterRollback = clearAfterRollback;
            return this;
        }

        public bool GetClearAfterRollback() => clearAfterRollback;
    }

    public class Transaction : IDisposable
    {
        private readonly Document document;
        private string name;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        private FailureHandlingOptions failureHandlingOptions = new FailureHandlingOptions();

        public Transaction(Document document) : this(document, null) { }

        public Transaction(Document document, string name)
        {
            this.document = document;
            this.name = name;
        }

        public string GetName() => name;
        public void SetName(string name) { this.name = name; }
        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status == TransactionStatus.Started;
        public bool HasEnded() => status == TransactionStatus.Committed || status == TransactionStatus.RolledBack;

        public TransactionStatus Start(string name)
        {
            this.name = name;
            return Start();
        }

        public TransactionStatus Start()
        {
            if (HasStarted() || document.OpenTransaction != null)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A transaction is already open on the document.");
            }
            document.OpenTransaction = this;
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit() => End(TransactionStatus.Committed);

        public TransactionStatus Commit(FailureHandlingOptions options)
        {
            failureHandlingOptions = options;
            return Commit();
        }

        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        private TransactionStatus End(TransactionStatus endStatus)
        {
            if (!HasStarted())
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            }
            document.OpenTransaction = null;
            status = endStatus;
            return status;
        }

        public FailureHandlingOptions GetFailureHandlingOptions() => failureHandlingOptions;

        public void SetFailureHandlingOptions(FailureHandlingOptions options)
        {
            failureHandlingOptions = options;
        }

        public void Dispose()
        {
            if (HasStarted())
            {
                RollBack();
            }
        }
    }

    public class SubTransaction : IDisposable
    {
        private readonly Document document;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public SubTransaction(Document document)
        {
            this.document = document;
        }

        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status == TransactionStatus.Started;

        public TransactionStatus Start()
        {
            if (HasStarted() || !document.IsModifiable)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            }
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit() => End(TransactionStatus.Committed);
        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        private TransactionStatus End(TransactionStatus endStatus)
        {
            if (!HasStarted())
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The sub-transaction has not been started.");
            }
            status = endStatus;
            return status;
        }

        public void Dispose()
        {
            if (HasStarted())
            {
                RollBack();
            }
        }
    }

    public class TransactionGroup : IDisposable
    {
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document) : this(document, null) { }

        public TransactionGroup(Document document, string name)
        {
            Document = document;
            Name = name;
        }

        private Document Document { get; }
        private string Name { get; }

        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status == TransactionStatus.Started;

        public TransactionStatus Start()
        {
            if (HasStarted())
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The group has already been started.");
            }
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit() => End(TransactionStatus.Committed);
        public TransactionStatus Assimilate() => End(TransactionStatus.Committed);
        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        private TransactionStatus End(TransactionStatus endStatus)
        {
            if (!HasStarted())
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The group has not been started.");
            }
            status = endStatus;
            return status;
        }

        public void Dispose()
        {
            if (HasStarted())
            {
                RollBack();
            }
        }
    }
}

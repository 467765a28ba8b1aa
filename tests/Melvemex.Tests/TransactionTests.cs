using System;
using Autodesk.Revit.DB;
using RevitTransactions;
using Transactions;
using Xunit;

namespace Melvemex.Tests
{
    public class TransactionTests
    {
        [Fact]
        public void TransactionManager_NestsSubTransactionsAndEndsInnermostFirst()
        {
            Document document = new Document();
            TransactionManager manager = TransactionManager.GetInstance(document);

            Assert.Equal(TransactionStatus.Started, manager.Start("outer"));
            Assert.Equal(TransactionStatus.Started, manager.Start("inner"));
            Assert.Equal("outer", manager.GetName());

            Assert.Equal(TransactionStatus.Committed, manager.Commit());
            Assert.True(document.IsModifiable);
            Assert.Equal(TransactionStatus.Committed, manager.Commit());
            Assert.False(document.IsModifiable);

            // Once idle the manager is dropped, so the next call gets a fresh one, and a commit
            // with nothing open is refused while a rollback counts as already done.
            TransactionManager fresh = TransactionManager.GetInstance(document);
            Assert.NotSame(manager, fresh);
            Assert.Throws<Exception>(() => fresh.Commit());
            Assert.Equal(TransactionStatus.RolledBack, fresh.RollBack());
        }

        [Fact]
        public void TransactionManager_FallsBackToSubTransactionWhenDocumentAlreadyHasOne()
        {
            Document document = new Document();
            Transaction foreign = new Transaction(document, "opened elsewhere");
            foreign.Start();
            TransactionManager manager = TransactionManager.GetInstance(document);

            Assert.Equal(TransactionStatus.Started, manager.Start("mine"));
            Assert.Equal(string.Empty, manager.GetName());
            Assert.False(manager.SetFailureHandlingOptions(new FailureHandlingOptions()));
            Assert.Equal(TransactionStatus.RolledBack, manager.RollBack());
            Assert.True(foreign.HasStarted());
        }

        [Fact]
        public void TransactionWrapper_CommitsOrRunsCatchThenRollsBackAndRethrows()
        {
            Document document = new Document();
            Assert.Equal(42, TransactionWrapper.Wrap(document, "work", () => document.IsModifiable ? 42 : 0));
            Assert.False(document.IsModifiable);

            bool modifiableInCatch = false;
            bool finallyRan = false;
            Assert.Throws<InvalidOperationException>(() => TransactionWrapper.Wrap(document, "fails", null,
                () => { throw new InvalidOperationException(); },
                () => modifiableInCatch = document.IsModifiable,
                () => finallyRan = true));
            Assert.True(modifiableInCatch);
            Assert.True(finallyRan);
            Assert.False(document.IsModifiable);

            // a failing catch step still rolls back
            Assert.Throws<ArgumentException>(() => TransactionWrapper.Wrap(document, "catch fails", null,
                () => { throw new InvalidOperationException(); },
                () => { throw new ArgumentException(); }));
            Assert.False(document.IsModifiable);
        }
    }
}

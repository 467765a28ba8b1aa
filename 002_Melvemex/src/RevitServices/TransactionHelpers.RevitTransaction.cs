using Autodesk.Revit.DB;

namespace TransactionHelpers
{
    /// <summary>
    /// A Revit transaction on a document, started, committed or rolled back by its user (FamilyFileLoader
    /// loads a missing family inside one).
    /// </summary>
    public class RevitTransaction
    {
        private readonly Transaction transaction;

        private RevitTransaction(Document document)
        {
            transaction = new Transaction(document);
        }

        /// <summary>A new, not yet started transaction on the document.</summary>
        public static RevitTransaction Create(Document document)
        {
            return new RevitTransaction(document);
        }

        /// <summary>Starts the transaction under the given name.</summary>
        public TransactionStatus Start(string name)
        {
            return transaction.Start(name);
        }

        /// <summary>Commits the transaction.</summary>
        public TransactionStatus Commit()
        {
            return transaction.Commit();
        }

        /// <summary>Rolls the transaction back.</summary>
        public TransactionStatus RollBack()
        {
            return transaction.RollBack();
        }

        public TransactionStatus GetStatus()
        {
            return transaction.GetStatus();
        }

        public FailureHandlingOptions GetFailureHandlingOptions()
        {
            return transaction.GetFailureHandlingOptions();
        }

        public void SetFailureHandlingOptions(FailureHandlingOptions options)
        {
            transaction.SetFailureHandlingOptions(options);
        }
    }
}

using Autodesk.Revit.DB;

namespace MAJPCNDDPHHJDIFHCHFBGOEJKPEBEMKEDJGL
{
    /// <summary>
    /// A Revit transaction on a document, started, committed or rolled back by its user (OHKMDMCF…
    /// loads a missing family inside one).
    /// </summary>
    public class GACNIMCPHINHAFJAIEGFHCDACKEHFIKGJGKA
    {
        private readonly Transaction transaction;

        private GACNIMCPHINHAFJAIEGFHCDACKEHFIKGJGKA(Document document)
        {
            transaction = new Transaction(document);
        }

        /// <summary>A new, not yet started transaction on the document.</summary>
        public static GACNIMCPHINHAFJAIEGFHCDACKEHFIKGJGKA BICBAJOLKLCOKIDCKDILHIIKLNDDELEIKPGP(Document document)
        {
            return new GACNIMCPHINHAFJAIEGFHCDACKEHFIKGJGKA(document);
        }

        /// <summary>Starts the transaction under the given name.</summary>
        public TransactionStatus EKKOHMNKJBKFLBFIDMJLBEAHLJBODNFACDHI(string name)
        {
            return transaction.Start(name);
        }

        /// <summary>Commits the transaction.</summary>
        public TransactionStatus BIOKCFBBLPOJJJCMGGDDPPKLHCACNDHEDPOF()
        {
            return transaction.Commit();
        }

        /// <summary>Rolls the transaction back.</summary>
        public TransactionStatus JLDJNBKPEEHBPNIJDGFCPMIJBPLAGCOLLJNH()
        {
            return transaction.RollBack();
        }

        public TransactionStatus GJDFMAFGFKMPLDENDKBAGCHJPLIJJELEFOJG()
        {
            return transaction.GetStatus();
        }

        public FailureHandlingOptions EBNKOBLMIAGJAKBAFEGPLKOOHAAKPCDHFEIG()
        {
            return transaction.GetFailureHandlingOptions();
        }

        public void JKDPGNEABIGHLAMGEBHKCIBKIFFMLOECMNPI(FailureHandlingOptions options)
        {
            transaction.SetFailureHandlingOptions(options);
        }
    }
}

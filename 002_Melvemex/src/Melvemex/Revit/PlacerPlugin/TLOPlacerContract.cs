namespace Melvemex.Revit.PlacerPlugin
{
    /// <summary>
    /// The checks the TLO placer makes on its arguments and results; a failed one throws.
    /// </summary>
    internal static class TLOPlacerContract
    {
        public static void IsNotNull(object value, string name)
        {
            Validation.Guard.NotNull(value, name);
        }

        public static void ResultIsNotNull(object result)
        {
            if (result is null)
            {
                throw new System.InvalidOperationException("The result must not be null.");
            }
        }
    }

    /// <summary>The texts of the TLO placer (transaction and failure names); their resource texts are not in the tree, so each is the placeholder of its key.</summary>
    internal static class TLOMelvemexPlacerLanguageFileResource
    {
        public static string FailedToUpdateParametersOfAFamilyInstance => HiddenStrings.Placeholder.Key("TLOMelvemexPlacerLanguageFileResource.FailedToUpdateParametersOfAFamilyInstance");

        public static string FailedToChangeTheFamilyTypeName => HiddenStrings.Placeholder.Key("TLOMelvemexPlacerLanguageFileResource.FailedToChangeTheFamilyTypeName");
    }

    /// <summary>The TLO placer runs its document changes in one named transaction each.</summary>
    internal static class TLOMelvemexPlacerAddInApplication
    {
        public static void Wrap(Autodesk.Revit.DB.Document document, string transactionName, System.Action action)
        {
            RevitTransactions.TransactionWrapper.Wrap(document, transactionName, action);
        }
    }
}

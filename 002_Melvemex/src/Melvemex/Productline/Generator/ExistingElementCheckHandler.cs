/*
 * Lets existing elements be copied into a Revit document. One class answers Revit's duplicate-type
 * and failure callbacks, so a paste keeps the destination document's types and drops rename
 * warnings. The other class reads and writes an imported product line identifier on an element
 * through an extended data store.
 */
using System;
using Autodesk.Revit.DB;
using ProductAssembly.Semantic;
using Melvemex.Revit.Utils.ExtendedData;

namespace Melvemex.Productline.Generator
{
    public class ExistingElementCheckHandler : IDuplicateTypeNamesHandler, IFailuresPreprocessor
    {
        public DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs a) {
            // Returning UseDestinationTypes makes Revit reuse the types already in the document
            // when names clash, rather than the copied ones.
            return DuplicateTypeAction.UseDestinationTypes;
        }

        public FailureProcessingResult PreprocessFailures(FailuresAccessor a) {
            foreach (FailureMessageAccessor failure in a.GetFailureMessages()) {
                if (failure.GetFailureDefinitionId() == BuiltInFailures.CopyPasteFailures.ElementRenamedOnPaste) {
                    // Only ElementRenamedOnPaste warnings are deleted; every other failure message
                    // stays for Revit's normal processing.
                    a.DeleteWarning(failure);
                }
            }
            return FailureProcessingResult.Continue;
        }
    }

    public class ExistingElementCheckStorage : ExistingElementStorage
    {
        private readonly IExtendedDataStorage _access;

        public ExistingElementCheckStorage(IExtendedDataStorage a) {
            if (a == null) {
                throw new ArgumentNullException("access");
            }
            this._access = a;
        }

        public string GetProductLineID(Element a) {
            if (a == null) {
                throw new ArgumentNullException("element");
            }
            ExtendedData extendedData = this._access.Read(a);
            if (extendedData != null && extendedData.ContainsKey(PlacerConstants.IMPORTED_PRODUCTLINE_ID)) {
                return extendedData.ReadAsString(PlacerConstants.IMPORTED_PRODUCTLINE_ID);
            }
            // An element with no extended data, or with data lacking the identifier key, yields an
            // empty string rather than null.
            return string.Empty;
        }

        public void StoreProductLineID(Element a, string b) {
            if (string.IsNullOrWhiteSpace(b)) {
                throw new ArgumentNullException("value");
            }
            // The data written holds only the identifier key.
            ExtendedData extendedData = new ExtendedData();
            extendedData.WriteAsString(PlacerConstants.IMPORTED_PRODUCTLINE_ID, b);
            this._access.Write(a, extendedData);
        }
    }
}

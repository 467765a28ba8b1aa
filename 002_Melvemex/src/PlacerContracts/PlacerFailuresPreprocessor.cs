using Autodesk.Revit.DB;

namespace PlacerContracts
{
    /// <summary>Failure handling of the placer's own transactions: warnings are dropped, errors are left to Revit.</summary>
    public class PlacerFailuresPreprocessor : IFailuresPreprocessor
    {
        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            foreach (FailureMessageAccessor failureMessage in failuresAccessor.GetFailureMessages())
            {
                if (failureMessage.GetSeverity() == FailureSeverity.Warning)
                {
                    failuresAccessor.DeleteWarning(failureMessage);
                }
            }
            return FailureProcessingResult.Continue;
        }
    }
}

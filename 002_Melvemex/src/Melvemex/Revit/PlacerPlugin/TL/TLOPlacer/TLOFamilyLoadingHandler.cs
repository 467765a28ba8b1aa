/*
 * Chooses the loading handler that fits the runtime type of a family's content and hands it the
 * Revit document, the test flag and the four data-access helpers unchanged. The type checks run in
 * order and the first match wins, so a more derived content type must be tested before any type it
 * derives from. Content of any other type leaves the result null, which the contract call before
 * the return checks.
 */
using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;

namespace Melvemex.Revit.PlacerPlugin.TL.TLOPlacer
{
    internal class TLOFamilyLoadingHandler
    {
        /// <summary>
        /// The family content is used only to pick the subclass and is not stored in the handler;
        /// the handler's abstract create method takes content as an argument instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TLOFamilyLoadingHandlerWrap CreateNewLoadingHandler(
            Document currentRevitDocument,
            TLOFamilyContentBase familyContent,
            bool isTestAndDevelopmentCode,
            PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess templateAccess,
            PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess familyAccess,
            PlacerOptimizedDataAccess.TLOOptimizedVersionChecking versionChecking,
            PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer parameterNameAnalyzer)
        {
            TLOFamilyLoadingHandlerWrap result = null;

            if (familyContent is TLOCompositeFittingFamilyContent)
            {
                result = new TLOCompositeFittingFamilyLoadingHandler(
                    currentRevitDocument,
                    isTestAndDevelopmentCode,
                    templateAccess,
                    familyAccess,
                    versionChecking,
                    parameterNameAnalyzer);
            }
            else if (familyContent is TLOFittingFamilyContent)
            {
                result = new TLOFittingFamilyLoadingHandler(
                    currentRevitDocument,
                    isTestAndDevelopmentCode,
                    templateAccess,
                    familyAccess,
                    versionChecking,
                    parameterNameAnalyzer);
            }
            else if (familyContent is TLOTypeBasedFamilyContent)
            {
                result = new TLOTypeBasedFamilyLoadingHandler(
                    currentRevitDocument,
                    isTestAndDevelopmentCode,
                    templateAccess,
                    familyAccess,
                    versionChecking,
                    parameterNameAnalyzer);
            }

            TLOPlacerContract.ResultIsNotNull(result);
            return result;
        }

        /// <summary>
        /// Holds no state; the factory above is static, so no instance is needed to use it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TLOFamilyLoadingHandler()
        {
        }
    }
}

/*
 * Extends the selector base with private forwarding wrappers and one public family-content lookup.
 * Each private ASync wrapper passes its arguments unchanged to the matching Async method and hands
 * back that method's result, so only code inside this class can call them.
 * GetFamilyContentForPressureAsync follows the base-class pattern with a different handler. It
 * builds an identification string, requests a content placeholder of type-based family content
 * instead of a property dictionary, and logs and rethrows any failure.
 */
using Melvemex.PlPlacer.TransferLayer.WebServices;
using System.Collections.Generic;
using System.Threading.Tasks;
using Logistics.Content.BM.Container;
using Logistics.GeneralSecurity;
using Logistics.Content.BM.Folder;
using Logistics.Revision.BM.Blob;
using Logistics.Exchange.BM.Content;
using Logistics.Exchange.BM.Utils;
using Logistics.XML.BM.Base;
using Logistics.XML.BM.Schema;
using Logistics.XML.BM.Serialization;
using Logistics.Content.BM.Model;
using Melvemex.PlPlacer.Common;
using System;
using Logistics.Content.BM.XSDResources;
using Melvemex.Autorouting.TL;
using Logistics.GenericCommand;
using Logistics.Exchange;
using System.Data.SqlClient;
using Logistics.Resources.Revit.Spahnfitting;
using Logistics.BimOne.Model.General;
using Logistics.Image.Revit.Model.Catalog;

namespace Melvemex.PlPlacer.TransferLayer
{
    public partial class TransferObjectSelectorSRV : TransferObjectSelectorSOABase, IDisposable
    {
        /// <summary>
        /// Awaits the base call instead of returning its task directly; the caller gets the same
        /// dictionary or exception either way.
        /// </summary>
        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetByDiameterForPressureASync( int productLineId, string productGroupCode, string type, string diameter, string pressure
        )
        {
            return await GetByDiameterForPressureAsync( productLineId, productGroupCode, type, diameter, pressure);
        }

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetFittingsTurnByDiameterASync(int productLineId, string productGroupCode, string type, string diameter, string diameterBranch)
        {
            return await GetFittingsTurnByDiameterAsync(productLineId, productGroupCode, type, diameter, diameterBranch);
        }

        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetFittingsPushByDiameterASync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut)
        {
            return await GetFittingsPushByDiameterAsync(productLineId, productGroupCode, type, diameterIn, diameterOut);
        }

        /// <summary>
        /// The argument order is kept exactly: specification comes before diameter and
        /// pressureStage, matching the base signature.
        /// </summary>
        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetByPressureASync( int productLineId, string productGroupCode, string type,
            string specification, string diameter, string pressureStage
        )
        {
            return await GetByPressureAsync( productLineId, productGroupCode, type, specification, diameter, pressureStage );
        }

        /// <summary>
        /// Family-content lookup for pressure-rated products. It takes no product group code, and
        /// specification is passed to the factory after diameter even though the signature lists it
        /// before.
        /// </summary>
        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetFamilyContentForPressureAsync(int productLineId, string type, string specification, string diameter, string pressureStage)
        {
            try
            {
                // The string holds product line, type, diameter and pressure stage; specification
                // is not part of it.
                string requestMethodIdentification = string.Format($"{GetType()} {nameof(GetFamilyContentForPressureAsync)}({productLineId}, {type}, {diameter}, {pressureStage})");
                System.Diagnostics.Debug.WriteLine(requestMethodIdentification);

                // Specification and pressure stage fill the first two filters after diameter; the
                // third is sent as an empty string.
                WebClientHandler webClientHandler = WebClientHandler.CreateForGetFamilyContentForPressure(productLineId, type, diameter, specification, pressureStage, string.Empty, requestMethodIdentification);

                // RequestGetContentPlaceholderAsync takes the whole placeholder DTO as its type
                // argument, whereas RequestGetDictionaryAsync takes only the element type
                // DTOProperty.
                DTOContentPlaceholder<TLOTypeBasedFamilyContent> dto = await webClientHandler.RequestGetContentPlaceholderAsync<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>();
                return dto;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Source: TransferObjectSelectorSRV.GetFamilyContentForPressureAsync");
                System.Diagnostics.Debug.WriteLine(ex.Message);

                // Rethrowing after the debug lines means a failed request still reaches the caller
                // as an exception instead of a null placeholder.
                throw ex;
            }
        }

        /// <summary>
        /// Forwards all three diameters in the same order the base reduction lookup expects: inlet,
        /// outlet, branch.
        /// </summary>
        private async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetByDiameterReductionASync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch)
        {
            return await GetByDiameterReductionAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch);
        }

        /// <summary>
        /// Returns the base task directly without async/await, so no extra state machine wraps it;
        /// the result matches awaiting it.
        /// </summary>
        private Task<IList<DTOArticleProvider>> GetArticleProvidersASync()
        {
            return GetArticleProvidersAsync();
        }

        /// <summary>
        /// Also forwards without awaiting, returning the product-line task from
        /// GetProductLinesAsync unchanged.
        /// </summary>
        private Task<IList<DTOProductLine>> GetProductLinesASync()
        {
            return GetProductLinesAsync();
        }
    }
}

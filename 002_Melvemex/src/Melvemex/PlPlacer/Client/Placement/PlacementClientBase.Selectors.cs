/*
 * Builds server requests that fetch selector entries, placement properties and family content for
 * the simple loading and RedPlus products. Each private loader formats a relative URL from a
 * resource template and its arguments. It also puts the filter values in a dictionary keyed by
 * parameter name. It passes both, with a resource operation name, to _getFamilyDataFromServer and
 * returns that property map unchanged. GetSimpleLoadingProductContent instead builds multipart
 * parameters with _createMultiPartRequestParameters and fetches typed content through
 * _getTypeBasedMultiPartFamilyContent. These methods keep no state of their own.
 */
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.Client;
using Melvemex.PlPlacer.TransferLayer;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Melvemex.PlPlacer.Client.Placement
{
    public partial class PlacementClient : PlacementClientBase, IDisposable
    {
        async Task<IDictionary<string, IEnumerable<DTOProperty>>> _loadSimpleLoadingProductSelector(int productLineId, string productGroupCode, string type, string diameter, string pressure)
        {
            // The same values go into the URL template and the parameter dictionary. The
            // template's placeholders must therefore follow this argument order: productLineId,
            // productGroupCode, type, diameter, pressure.
            string relativeUrl = string.Format(Resources.myServerAddress_GetSimpleLoadingProductSelectorEntries, productLineId, productGroupCode, type, diameter, pressure);

            // Keys come from nameof, so renaming a method parameter also changes the key sent with
            // the request.
            var parameters = new Dictionary<string, string>()
            {
                { nameof(type), type },
                { nameof(diameter), diameter },
                {nameof(pressure), pressure }
            };

            var responseData = await _getFamilyDataFromServer(Resources.XMP_getSimpleLoadingProductSelectorEntries, productLineId, productGroupCode, parameters, relativeUrl);

            return responseData;
        }

        async Task<IDictionary<string, IEnumerable<DTOProperty>>> _loadSimpleRedPlusProductSelector(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch)
        {
            string relativeUrl = string.Format(Resources.myServerAddress_GetSimpleRedPlusProductSelectorEntries,
                productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch);

            // The diameterOut key is written as a literal rather than with nameof. It gives the
            // same key now but would not follow a rename of the parameter.
            var parameters = new Dictionary<string, string>()
            {
                { nameof(type), type },
                { nameof(diameterIn), diameterIn },
                {"diameterOut", diameterOut },
                {nameof(diameterBranch), diameterBranch }
            };

            var responseData = await _getFamilyDataFromServer(Resources.XMP_getSimpleRedPlusProductSelectorEntries, productLineId, productGroupCode, parameters, relativeUrl);

            return responseData;
        }

        public async Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetSimpleLoadingProductContent(int productLineId,
            string type, string specification, string diameter, string pressureStage)
        {
            string relativeAddress = string.Format(Resources.myServerAddress_GetSimpleLoadingFamilyContent, productLineId, type, specification, diameter, pressureStage);
            // Arguments are positional: the operation name, five filter values, an empty string,
            // then the formatted address. Unlike the loaders, no product group code is passed.
            var parameters = _createMultiPartRequestParameters(
                Resources.XMP_getSimpleLoadingFamilyContentAddress, productLineId, type, specification, diameter, pressureStage, "", relativeAddress);
            // The generic type argument chooses the result type returned by the helper.
            return await _getTypeBasedMultiPartFamilyContent<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>(parameters);
        }

        async Task<IDictionary<string, IEnumerable<DTOProperty>>> _loadSimpleLoadingPlacementProperties(int productLineId, string productGroupCode, string type, string specification, string diameter, string pressureStage)
        {
            // Placeholder order in this template must match productLineId, productGroupCode, type,
            // specification, diameter, pressureStage.
            string relativeUrl = string.Format(Resources.myServerAddress_GetSimpleLoadingFamilyPlacementProperties, productLineId, productGroupCode, type, specification, diameter, pressureStage);

            var parameters = new Dictionary<string, string>()
            {
                { nameof(type), type },
                { nameof(specification), specification },
                { nameof(diameter), diameter },
                {nameof(pressureStage), pressureStage }
            };

            var responseData = await _getFamilyDataFromServer(Resources.XMP_getSimpleLoadingFamilyPlacementProperties, productLineId, productGroupCode, parameters, relativeUrl);

            return responseData;
        }
    }
}

/*
 * Fetches product property maps from versioned product-line endpoints. Each public method builds a
 * relative request URL with its filters in the query string and collects the same filters in a
 * dictionary. It then passes both to the shared GetPropertyMapAsync helper, along with a map name,
 * the product line and the product group code. Each method awaits that helper and returns its
 * result unchanged: property collections keyed by string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvemex.PlPlacer.TransferLayer;

namespace PlPlacer.Services
{
    public partial class ProductMapApiClient : ApiClientBase, IDisposable
    {
        /// <summary>
        /// Filters the valve map by type, inlet diameter and pressure. For example, productLineId 5
        /// and group code "A" give a URL starting
        /// api/v2/ProductLine/5/ProductGroup/A/ValveMap?type=.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetValveMapAsync(
            int productLineId, string productGroupCode, string type, string diameterIn, string pressure)
        {
            string url = $"api/v2/ProductLine/{productLineId}/ProductGroup/{productGroupCode}/ValveMap?type={type}&diameterIn={diameterIn}&pressure={pressure}";

            // The keys and values mirror the URL's query parameters one for one, so changing a
            // filter means editing both the URL and this dictionary.
            var queryString = new Dictionary<string, string>
            {
                {"type", type },
                {"diameterIn", diameterIn },
                {"pressure", pressure }
            };

            // The map name passed here is the same text as the endpoint's last path segment.
            return await GetPropertyMapAsync("ValveMap", productLineId, productGroupCode, queryString, url);
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetBranchStandardMapAsync(
            int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut)
        {
            // This call takes the same three filters as the Optifit10 map below; only the map name
            // and path segment differ.
            string url = $"api/v2/ProductLine/{productLineId}/ProductGroup/{productGroupCode}/BranchStandardMap?type={type}&diameterIn={diameterIn}&diameterOut={diameterOut}";

            var queryString = new Dictionary<string, string>
            {
                {"type", type },
                {"diameterIn", diameterIn },
                {"diameterOut", diameterOut }
            };

            return await GetPropertyMapAsync("BranchStandardMap", productLineId, productGroupCode, queryString, url);
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetOptifit10StandardMapAsync(
            int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut)
        {
            string url = $"api/v2/ProductLine/{productLineId}/ProductGroup/{productGroupCode}/Optifit10StandardMap?type={type}&diameterIn={diameterIn}&diameterOut={diameterOut}";

            var queryString = new Dictionary<string, string>
            {
                {"type", type },
                {"diameterIn", diameterIn },
                {"diameterOut", diameterOut }
            };

            return await GetPropertyMapAsync("Optifit10StandardMap", productLineId, productGroupCode, queryString, url);
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetPipeBendStandardMapAsync(
            int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecBranch)
        {
            // This is the widest filter set, with five query parameters covering both branch
            // diameters as well as the inlet and outlet.
            string url = $"api/v2/ProductLine/{productLineId}/ProductGroup/{productGroupCode}/PipeBendStandardMap?type={type}&diameterIn={diameterIn}&diameterOut={diameterOut}&diameterBranch={diameterBranch}&diameterSecBranch={diameterSecBranch}";

            var queryString = new Dictionary<string, string>
            {
                {"type", type },
                {"diameterIn", diameterIn },
                {"diameterOut", diameterOut },
                {"diameterBranch", diameterBranch },
                {"diameterSecBranch", diameterSecBranch }
            };

            return await GetPropertyMapAsync("PipeBendStandardMap", productLineId, productGroupCode, queryString, url);
        }

        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetPipeBendBLRandomGroupAsync(
            int productLineId, string productGroupCode, string type, string diameter)
        {
            // The path uses the literal segment "all" in place of a group code. The
            // productGroupCode argument still reaches the helper through the call below.
            string url = $"api/v2/ProductLine/{productLineId}/ProductGroup/all/PipeBendBLRandomGroup?type={type}&diameter={diameter}";

            var queryString = new Dictionary<string, string>
            {
                {"type", type },
                {"diameter", diameter }
            };

            return await GetPropertyMapAsync("PipeBendBLRandomGroup", productLineId, productGroupCode, queryString, url);
        }

    }
}

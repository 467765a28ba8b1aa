/*
 * Fetches catalogue property data from a remote service for fittings and products, filtered by
 * product line, product group, type and diameter or pressure values. Each lookup follows the same
 * path: it builds an identification string from the runtime type, a method name and the arguments.
 * It passes the arguments and that string to a WebClientHandler factory method chosen for the
 * query, awaits RequestGetDictionaryAsync<DTOProperty>, and returns the dictionary of property
 * lists keyed by string. Failures are written to debug output and then rethrown, so callers still
 * receive every error. The class holds no fields, so the methods need no call order.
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
    /// <summary>
    /// Base class for TransferObjectSelectorSRV, which wraps these public lookups in private
    /// forwarding methods of its own.
    /// </summary>
    public class TransferObjectSelectorSOABase
    {
        /// <summary>
        /// Single-diameter lookup; it uses the CreateForGetByDiameter overload that takes one
        /// diameter, unlike the three-diameter overload used by GetByDiameterReductionAsync.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetByDiameterAsync(int productLineId, string productGroupCode, string type, string diameter)
        {
            try
            {
                // GetType() yields the runtime type, so a call made through
                // TransferObjectSelectorSRV puts that derived class name at the start of the
                // string.
                string requestMethodIdentification = string.Format($"{GetType()} {nameof(GetByDiameterAsync)}({productLineId}, {productGroupCode}, {type}, {diameter})");
                System.Diagnostics.Debug.WriteLine(requestMethodIdentification);

                // The factory receives the query arguments in signature order, followed by the
                // identification string.
                WebClientHandler webClientHandler = WebClientHandler.CreateForGetByDiameter(productLineId, productGroupCode, type, diameter, requestMethodIdentification);

                // The dictionary is returned exactly as the handler produced it, with no filtering
                // or copying here.
                IDictionary<string, IEnumerable<DTOProperty>> dictionary = await webClientHandler.RequestGetDictionaryAsync<DTOProperty>();
                return dictionary;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Source: TransferObjectSelectorBA2.GetByDiameterAsync");
                System.Diagnostics.Debug.WriteLine(ex.Message);

                // The exception is logged first and then rethrown, so the awaiting caller still
                // sees the failure instead of a null or empty result.
                throw ex;
            }
        }
        /// <summary>
        /// Turn-fitting lookup: a main diameter plus a branch diameter, both passed to
        /// CreateForGetFittingTurnByDiameter after the type.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetFittingsTurnByDiameterAsync(int productLineId, string productGroupCode, string type, string diameter, string diameterBranch)
        {
            try
            {
                string requestMethodIdentification = string.Format($"{GetType()} {nameof(GetByDiameterAsync)}({productLineId}, {productGroupCode}, {type}, {diameter})");
                System.Diagnostics.Debug.WriteLine(requestMethodIdentification);

                WebClientHandler webClientHandler = WebClientHandler.CreateForGetFittingTurnByDiameter(productLineId, productGroupCode, type, diameter, diameterBranch, requestMethodIdentification);

                IDictionary<string, IEnumerable<DTOProperty>> dictionary = await webClientHandler.RequestGetDictionaryAsync<DTOProperty>();
                return dictionary;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Source: TransferObjectSelectorBA2.GetByDiameterAsync");
                System.Diagnostics.Debug.WriteLine(ex.Message);

                throw ex;
            }
        }

        /// <summary>
        /// Push-fitting lookup: an inlet and an outlet diameter, passed in that order to
        /// CreateForGetFittingPushByDiameter.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetFittingsPushByDiameterAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut)
        {
            try
            {
                string requestMethodIdentification = string.Format($"{GetType()} {nameof(GetByDiameterAsync)}({productLineId}, {productGroupCode}, {type}, {diameterIn}, {diameterOut})");
                System.Diagnostics.Debug.WriteLine(requestMethodIdentification);

                WebClientHandler webClientHandler = WebClientHandler.CreateForGetFittingPushByDiameter(productLineId, productGroupCode, type, diameterIn, diameterOut, requestMethodIdentification);

                IDictionary<string, IEnumerable<DTOProperty>> dictionary = await webClientHandler.RequestGetDictionaryAsync<DTOProperty>();
                return dictionary;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Source: TransferObjectSelectorBA2.GetByDiameterAsync");
                System.Diagnostics.Debug.WriteLine(ex.Message);

                throw ex;
            }
        }

        /// <summary>
        /// Reduction lookup with inlet, outlet and branch diameters, sent in that order through the
        /// CreateForGetByDiameter overload that accepts all three.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetByDiameterReductionAsync(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch)
        {
            try
            {
                string requestMethodIdentification = string.Format($"{GetType()} {nameof(GetByDiameterReductionAsync)}({productLineId}, {productGroupCode}, {type}, {diameterIn}, {diameterOut})");
                System.Diagnostics.Debug.WriteLine(requestMethodIdentification);

                WebClientHandler webClientHandler = WebClientHandler.CreateForGetByDiameter(productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch, requestMethodIdentification);

                IDictionary<string, IEnumerable<DTOProperty>> dictionary = await webClientHandler.RequestGetDictionaryAsync<DTOProperty>();
                return dictionary;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Source: TransferObjectSelectorBA2.GetByDiameterReductionAsync");
                System.Diagnostics.Debug.WriteLine(ex.Message);

                throw ex;
            }
        }
        /// <summary>
        /// Combines one diameter with a pressure value through CreateForGetByDiameterForPressure.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetByDiameterForPressureAsync(int productLineId, string productGroupCode, string type, string diameter, string pressure)
        {
            try
            {
                // The identification string is built and handed to the handler, but this method
                // does not write it to debug output before the request, unlike the diameter
                // lookups above.
                string requestMethodIdentification = string.Format($"{GetType()} {nameof(GetByPressureAsync)}({productLineId}, {productGroupCode}, {type}, {diameter}, {pressure})");

                WebClientHandler webClientHandler = WebClientHandler.CreateForGetByDiameterForPressure(productLineId, productGroupCode, type, diameter, pressure, requestMethodIdentification);

                IDictionary<string, IEnumerable<DTOProperty>> dictionary = await webClientHandler.RequestGetDictionaryAsync<DTOProperty>();
                return dictionary;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Source: TransferObjectSelectorBA2.GetByDiameterForPressureAsync");
                System.Diagnostics.Debug.WriteLine(ex.Message);

                throw ex;
            }

        }
        /// <summary>
        /// The narrowest query: specification, diameter and pressure stage are sent together, in
        /// that order, through CreateForGetByPressure.
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DTOProperty>>> GetByPressureAsync(int productLineId, string productGroupCode, string type, string specification, string diameter, string pressureStage)
        {
            try
            {
                // The string lists all six arguments, so every filter value shows up in the
                // handler's identification.
                string requestMethodIdentification = string.Format($"{GetType()} {nameof(GetByPressureAsync)}({productLineId}, {productGroupCode}, {type}, {specification}, {diameter}, {pressureStage})");

                WebClientHandler webClientHandler = WebClientHandler.CreateForGetByPressure(productLineId, productGroupCode, type, specification, diameter, pressureStage, requestMethodIdentification);

                IDictionary<string, IEnumerable<DTOProperty>> dictionary = await webClientHandler.RequestGetDictionaryAsync<DTOProperty>();
                return dictionary;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Source: TransferObjectSelectorBA2.GetByPressureAsync");
                System.Diagnostics.Debug.WriteLine(ex.Message);

                throw ex;
            }

        }
        /// <summary>
        /// Reads article providers through ArticleProviderRepo instead of a WebClientHandler and
        /// has no try/catch, so any exception reaches the caller with no debug line logged.
        /// </summary>
        public async Task<IList<DTOArticleProvider>> GetArticleProvidersAsync()
        {
            return await ArticleProviderRepo.GetArticleProvidersAsync();
        }
    }
}

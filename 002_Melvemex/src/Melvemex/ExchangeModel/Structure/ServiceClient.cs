/*
 * Gives blocking counterparts to the client's asynchronous service calls, plus two static helpers
 * that start request builders carrying the user's language settings. Each public wrapper starts
 * the matching Async method on a thread-pool thread with Task.Run and waits for its result. The
 * wrappers keep no state and do no checks of their own; they pass their arguments through
 * unchanged. Both helpers look up the language settings on every call and append the same two
 * query parameters after the positional arguments, differing only in the value of the second.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace Melvemex.ExchangeModel.Structure
{
	public partial class ServiceClient : IDisposable
	{
		/// <summary>
		/// Every public wrapper below follows this pattern. Task.Run starts the Async call on the
		/// thread pool, where no synchronization context is captured, so its awaits do not need the
		/// caller's blocked thread to resume. GetAwaiter().GetResult() then blocks the caller and
		/// rethrows the original exception rather than wrapping it in an AggregateException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForKit(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch, string diameterSecBranch)
		{
			// Arguments are forwarded by position, and all but productLineId are strings, so two
			// diameters swapped here would still compile; the order must match the Async method's
			// parameters.
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForKitAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch, diameterSecBranch)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForFlange(int productLineId, string productGroupCode, string type, string diameter)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForFlangeAsync(productLineId, productGroupCode, type, diameter)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForFittingPiece(int productLineId, string productGroupCode, string type, string diameter)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForFittingPieceAsync(productLineId, productGroupCode, type, diameter)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForScrewedFitting(int productLineId, string productGroupCode, string type, string diameter, string pressure)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForScrewedFittingAsync(productLineId, productGroupCode, type, diameter, pressure)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CAggregatedIndex GetAggregatedIndex(IList<string> oExistingFamilies, string strEmcsModule)
		{
			return Task.Run<CAggregatedIndex>(() => this.GetAggregatedIndexAsync(oExistingFamilies, strEmcsModule)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForPressureReducer(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string pressure)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForPressureReducerAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, pressure)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForFlowpath(int productLineId, string productGroupCode, string type, string diameter)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForFlowpathAsync(productLineId, productGroupCode, type, diameter)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<DTOLocalizationTranslation> GetLocalizationTranslations()
		{
			// Takes no arguments and caches nothing at this level, so each call goes through the
			// Async method again.
			return Task.Run<IList<DTOLocalizationTranslation>>(() => this.GetLocalizationTranslationsAsync()).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<DTOProductGroup> GetProductGroups(int productLineId)
		{
			return Task.Run<IList<DTOProductGroup>>(() => this.GetProductGroupsAsync(productLineId)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<DTOProductLine> GetProductLines()
		{
			return Task.Run<IList<DTOProductLine>>(() => this.GetProductLinesAsync()).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Overload keyed by article provider id; the parameterless GetProductLines above reaches
		/// the parameterless Async variant instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<DTOProductLine> GetProductLines(int articleProviderId)
		{
			return Task.Run<IList<DTOProductLine>>(() => this.GetProductLinesAsync(articleProviderId)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForReducer(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForReducerAsync(productLineId, productGroupCode, type, diameterIn, diameterOut)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForTee(int productLineId, string productGroupCode, string type, string diameter, string diameterBranch)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForTeeAsync(productLineId, productGroupCode, type, diameter, diameterBranch)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForReducingTee(int productLineId, string productGroupCode, string type, string diameterIn, string diameterOut, string diameterBranch)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForReducingTeeAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch)).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<string, IEnumerable<DTOProperty>> GetAvailableArticlesByArticleGroupForSpecification(int productLineId, string productGroupCode, string type, string specification, string diameter, string pressureStage)
		{
			return Task.Run<IDictionary<string, IEnumerable<DTOProperty>>>(() => this.GetAvailableArticlesByArticleGroupForSpecificationAsync(productLineId, productGroupCode, type, specification, diameter, pressureStage)).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Starts a builder for s, adds args through WithArguments, then appends two query
		/// parameters: the current language and the value of GetLocalizationCode(). The settings
		/// are resolved from the current registry on every call rather than kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ServiceRequests.RequestBuilder CreateRequest(string s, params object[] args)
		{
			UserSettings.LanguageSettings languageSettings = ServiceLocator.Registry.GetCurrent().Resolve<UserSettings.LanguageSettings>(StringResources.Get(1718));
			ServiceRequests.RequestBuilder requestBuilder = new ServiceRequests.RequestBuilder(s);
			// The chained results are discarded and requestBuilder itself is returned, so the
			// arguments and parameters end up in the request only if these calls act on that same
			// builder.
			requestBuilder.WithArguments(args).AddQueryParameter(StringResources.Get(67736), languageSettings.Language).AddQueryParameter(StringResources.Get(67748), languageSettings.GetLocalizationCode());
			return requestBuilder;
		}

		/// <summary>
		/// Matches CreateRequest except for the second query parameter, which takes the
		/// Localization property directly instead of GetLocalizationCode(). The two helpers can
		/// therefore send different values under the same key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ServiceRequests.RequestBuilder CreateLocalizedRequest(string s, params object[] args)
		{
			// Uses the same resolve key as CreateRequest; if Resolve yields null, the property
			// reads on the following lines throw NullReferenceException.
			UserSettings.LanguageSettings languageSettings = ServiceLocator.Registry.GetCurrent().Resolve<UserSettings.LanguageSettings>(StringResources.Get(1718));
			ServiceRequests.RequestBuilder requestBuilder = new ServiceRequests.RequestBuilder(s);
			requestBuilder.WithArguments(args).AddQueryParameter(StringResources.Get(67736), languageSettings.Language).AddQueryParameter(StringResources.Get(67748), languageSettings.Localization);
			return requestBuilder;
		}
	}
}

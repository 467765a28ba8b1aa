using System.Threading.Tasks;

namespace RevitServices
{
	public partial class ProductPlacer : PlacerContracts.IContentPlacer
	{
		private sealed partial class bz
		{
			internal async Task<object> amj()
			{
				return await ami.webApiClient.GetEndpieceCoverFamiliesAsync(ami.viewModel.SelectedProductLineId, type, diameter);
			}
		}

		/// <summary>
		/// Holds one fitting query for main and branch connections: the product line is read from
		/// the shared view model when the call runs, not when the fields are set.
		/// </summary>
		private sealed class ca
		{
			public string type;

			public string diameterIn;

			public string diameterOut;

			public string diameterBranch;

			public bo amk;

			public ca()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			internal async Task<object> aml()
			{
				// The request carries inlet, outlet and branch sizes in that order; a swapped pair
				// asks for a different fitting.
				return await amk.webApiClient.GetTeeFamiliesAsync(amk.viewModel.SelectedProductLineId, type, diameterIn, diameterOut, diameterBranch);
			}
		}

		private sealed class cb
		{
			public string type;

			public string diameter;

			public string diameterBranch;

			public bo amm;

			public cb()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			internal async Task<object> amn()
			{
				return await amm.webApiClient.GetSaddleFamiliesAsync(amm.viewModel.SelectedProductLineId, type, diameter, diameterBranch);
			}
		}

		/// <summary>
		/// Queries by specification and pressure stage as well as size, so all four strings must be
		/// set before the call.
		/// </summary>
		private sealed class cc
		{
			public string type;

			public string specification;

			public string diameter;

			public string pressureStage;

			public bo amo;

			public cc()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			internal async Task<object> amp()
			{
				return await amo.webApiClient.GetValveBallFamiliesAsync(amo.viewModel.SelectedProductLineId, type, specification, diameter, pressureStage);
			}
		}

		private sealed partial class cd
		{
			public string type;

			public string diameterIn;

			public string diameterOut;

			public string diameterBranch;

			public string diameterSecBranch;

			public bo amq;

			public cd()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			/// <summary>
			/// Two-branch query; the second branch size follows the first, so the argument order
			/// must match the client method's parameter order.
			/// </summary>
			internal async Task<object> amr()
			{
				return await amq.webApiClient.GetDTeeFamiliesAsync(amq.viewModel.SelectedProductLineId, type, diameterIn, diameterOut, diameterBranch, diameterSecBranch);
			}
		}
	}
}

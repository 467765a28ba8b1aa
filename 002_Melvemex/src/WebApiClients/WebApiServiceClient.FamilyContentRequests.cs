using System;
using System.Threading.Tasks;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace WebApiClients
{
	public partial class WebApiServiceClient : IWebApiServiceClient, IDisposable
	{
		/// <summary>
		/// Fetches fitting family instances for one product line by type and a single diameter; the
		/// outlet diameter, pressure stage and last argument are passed as empty strings.
		/// </summary>
		public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> FittingFamilyInstance(int productLineId, string type, string diameter)
		{
			string methodDisplay = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(72114), productLineId, type, diameter);
			string relativePath = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(72278);
			return await RequestAsync<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(BuildRequestUri(relativePath, productLineId, type, diameter, "", "", "", methodDisplay));
		}

		public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> FittingFamilyInstanceByPressureStage(int productLineId, string type, string diameterIn, string diameterOut, string pressureStage)
		{
			// The format arguments go as an explicit object array because there are five of them,
			// more than the fixed-argument overloads of string.Format take.
			string methodDisplay = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(72412), new object[]{productLineId, type, diameterIn, diameterOut, pressureStage});
			string relativePath = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(72650);
			// Argument order matters: the slots after diameter hold outlet diameter then pressure
			// stage, and the same builder is shared by every method here, so swapping them sends
			// values to the wrong parameter.
			return await RequestAsync<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(BuildRequestUri(relativePath, productLineId, type, diameterIn, diameterOut, pressureStage, "", methodDisplay));
		}

		public async Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> PressureFamilyInstance(int productLineId, string type, string diameterIn, string diameterOut)
		{
			string methodDisplay = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(73150), new object[]{productLineId, type, diameterIn, diameterOut});
			string relativePath = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(73350);
			// Same slot layout as the pressure-stage lookup, with the pressure stage left empty.
			return await RequestAsync<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(BuildRequestUri(relativePath, productLineId, type, diameterIn, diameterOut, "", "", methodDisplay));
		}

		/// <summary>
		/// Flow-path info uses the fitting lookup's argument shape but deserialises into
		/// DTOFlowpathInfo.
		/// </summary>
		public async Task<DTOContentPlaceholder<DTOFlowpathInfo>> FlowpathInfo(int productLineId, string type, string diameter)
		{
			// The casts to object select the three-argument string.Format overload.
			string methodDisplay = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(72852), (object)productLineId, (object)type, (object)diameter);
			string relativePath = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(73016);
			return await RequestAsync<DTOContentPlaceholder<DTOFlowpathInfo>>(BuildRequestUri(relativePath, productLineId, type, diameter, "", "", "", methodDisplay));
		}
	}
}

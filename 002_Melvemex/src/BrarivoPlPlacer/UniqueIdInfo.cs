/*
 * Splits a unique-id text into a GUID built from its first five dash-separated parts and an
 * element id read as hex from the sixth part. The whole text is kept in String. Parse returns null
 * when the text does not split into six parts or the last part is not valid hex. Properties are
 * only set by Parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BrarivoPlPlacer
{
	public class UniqueIdInfo
	{
		/// <summary>
		/// Returns the full text passed to Parse, unchanged.
		/// </summary>
		public string String { [MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return uniqueId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.uniqueId = value;
			}
		}

		private string uniqueId;


		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public System.Guid GetEpisodeId()
		{
			return episodeId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetEpisodeId(System.Guid value)
		{
			this.episodeId = value;
		}

		private System.Guid episodeId;


		public Autodesk.Revit.DB.ElementId ElementId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UniqueIdInfo Parse(string uniqueIdText)
		{
			UniqueIdInfo prohlat = null;

			// RohLat-Referenzinformationen bestehen Auswahl des DetailCover aus 6 Elementen
			List<string> information4RohlatCreation = new List<string>(uniqueIdText.Split('-'));
			// Exactly six dash-separated parts are required, otherwise null is returned.
			if (information4RohlatCreation.Count == 6)
			{
				// Gemäß StableRepresentation einer Referenz besteht die DeailCover Ref aus den Elementen 0 bis 4.
				string stableDetailCoverId = String.Join("-", information4RohlatCreation.ToArray(), 0, 5);

				// Die RohLat Information liegt als HexString vor. Daher dieses konvertieren.
				string detailCoverReferenzeHexLink = information4RohlatCreation[5];
				Int32 detailcoverReferenzeDecLink = -1;
				// The sixth part is read as hex with the invariant culture, so 1a2b gives 6699,
				// and the object is built only when this succeeds.
				if (Int32.TryParse(detailCoverReferenzeHexLink, NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out detailcoverReferenzeDecLink))
				{
					prohlat = new UniqueIdInfo
					{
						String = uniqueIdText
					};
					// new Guid throws FormatException if the five joined parts do not form a valid
					// GUID, and this happens only after the hex part has parsed.
					prohlat.SetEpisodeId(new Guid(stableDetailCoverId));
					prohlat.ElementId = new Autodesk.Revit.DB.ElementId(detailcoverReferenzeDecLink);
				
				}
			}
			return prohlat;
		}
	}
}

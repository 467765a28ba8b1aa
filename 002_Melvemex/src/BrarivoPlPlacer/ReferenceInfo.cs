/*
 * Holds the parts of a reference's stable representation: a leading unique-id part, a layer index,
 * a type string and an optional surface index. Only Parse fills them, through private setters, so
 * instances cannot be changed from outside.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BrarivoPlPlacer
{
	public class ReferenceInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public UniqueIdInfo GetElementInfo()
		{
			return elementInfo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetElementInfo(UniqueIdInfo value)
		{
			this.elementInfo = value;
		}

		private UniqueIdInfo elementInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public int GetLayerIndex()
		{
			return layerIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetLayerIndex(int value)
		{
			this.layerIndex = value;
		}

		private int layerIndex;


		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public string GetReferenceType()
		{
			return referenceType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetReferenceType(string value)
		{
			this.referenceType = value;
		}

		private string referenceType;


		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public int GetSurfaceIndex()
		{
			return surfaceIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetSurfaceIndex(int value)
		{
			this.surfaceIndex = value;
		}

		private int surfaceIndex;




		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ReferenceInfo Parse(string stableRepresentation)
		{
			ReferenceInfo referenceInfo = null;
			// The text must split on ':' into exactly three parts, or null is returned. For
			// first:3:T/2, the first part goes to UniqueIdInfo.Parse, the layer index is 3, the
			// type is T and the surface index is 2.
			List<string> information4RohlatCreation = new List<string>(stableRepresentation.Split(':'));
			if (information4RohlatCreation.Count == 3)
			{
				UniqueIdInfo detailCoverInfo = UniqueIdInfo.Parse(information4RohlatCreation[0]);
				// Null when the first part does not have the six-part unique-id shape that
				// UniqueIdInfo.Parse accepts.
				if (detailCoverInfo != null)
				{
					List<string> typeAndWallType = new List<string>(information4RohlatCreation[2].Split('/'));
					referenceInfo = new ReferenceInfo();
					referenceInfo.SetElementInfo(detailCoverInfo);
					// Int32.Parse throws FormatException for a non-numeric layer part, rather than
					// returning null.
					referenceInfo.SetLayerIndex(Int32.Parse(information4RohlatCreation[1]));
					referenceInfo.SetReferenceType(typeAndWallType[0]);
					// With no slash part the index is set to -1, which the face checks in
					// ReferenceExtensions use to tell finish references from structure references.
					referenceInfo.SetSurfaceIndex(typeAndWallType.Count > 1 ? Int32.Parse(typeAndWallType[1]) : -1);
				}
			}
			return referenceInfo;
		}
	}
}

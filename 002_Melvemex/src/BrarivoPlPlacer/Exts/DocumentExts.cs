/*
 * Builds the active view's frame as a Transform and collects elements of a given class from a
 * document.
 */
namespace BrarivoPlPlacer.Exts
{
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

	public static class DocumentExts
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Transform GetViewTransform(this Document document)
		{
			// With no active view the identity transform is returned.
			Transform result = Transform.Identity;
			View activeView = document.ActiveView;
			if (activeView == null)
			{
				return result;
			}

			// The columns are the view's right, up and view directions, so the transform maps view
			// coordinates to model coordinates.
			result.BasisX = activeView.RightDirection;
			result.BasisY = activeView.UpDirection;
			result.BasisZ = activeView.ViewDirection;
			result.Origin = activeView.Origin;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Transform GetInverseViewTransform(this Document document)
		{
			return document.GetViewTransform().Inverse;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<T> GetElements<T>(
			this Document document) where T : Element
		{
			// The class filter matches on the exact Revit class of T.
			return new FilteredElementCollector(document)
				.WherePasses(new ElementClassFilter(typeof(T))).Cast<T>();
		}
	}
}

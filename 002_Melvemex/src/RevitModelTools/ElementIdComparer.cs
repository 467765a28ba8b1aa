using Autodesk.Revit.DB;
using System.Collections.Generic;
namespace RevitModelTools
{
	/// <summary>
	/// Two elements are equal when both are null, or when both have the same integer id and belong
	/// to the same document. The document check matters because the same id can occur in different
	/// documents.
	/// </summary>
	public class ElementIdComparer<TElement> : IEqualityComparer<TElement> where TElement : Autodesk.Revit.DB.Element
	{
		public static ElementIdComparer<Element> Instance
		{
			get;
			private set;
		} = new ElementIdComparer<Element>();

		public bool Equals(TElement x, TElement y)
		{
			if ((object)x == null && (object)y == null)
			{
				return true;
			}
			// The id is compared first, and the document is compared only when the ids match.
			if ((object)x != null && (object)y != null && x.Id.IntegerValue.Equals(y.Id.IntegerValue))
			{
				return x.Document.Equals(y.Document);
			}
			return false;
		}

		/// <summary>
		/// The hash uses only the id, so equal elements always hash alike. Elements with the same
		/// id in different documents share a hash but still compare unequal.
		/// </summary>
		public int GetHashCode(TElement obj)
		{
			return obj.Id.IntegerValue.GetHashCode();
		}
	}
}

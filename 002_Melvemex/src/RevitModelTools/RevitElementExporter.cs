using Autodesk.Revit.DB;
using Melvemex.Shared.General.DataLayer.ExchangeSystem;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace RevitModelTools
{
	/// <summary>
	/// Base for exporters. TryAdd collects elements, and ExportElements writes them into the
	/// exchange collection, reporting into errors and warnings and advancing progress by reference.
	/// </summary>
	public abstract class RevitElementExporter : IElementExporter
	{
		protected IList<Element> elements;

		public abstract void ExportElements(Document document, int index, IExchangeElementCollection exchangeElements, System.Collections.IList errors, System.Collections.IList warnings, ref int progress);

		public abstract bool TryAdd(Document document, Element element);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RevitElementExporter()
		{
			elements = new List<Element>();
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made by the caller affect what is
		/// exported.
		/// </summary>
		public IList<Element> GetElements()
		{
			return elements;
		}
	}
}

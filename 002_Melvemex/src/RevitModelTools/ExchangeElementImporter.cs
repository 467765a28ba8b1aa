using Autodesk.Revit.UI;
using Melvemex.Shared.General.DataLayer.ExchangeSystem;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace RevitModelTools
{
	/// <summary>
	/// Base for importers. TryAdd gathers exchange elements into the collection, and ImportElements
	/// turns them into model content, reporting into the lists and advancing progress by reference.
	/// </summary>
	public abstract class ExchangeElementImporter : IElementImporter
	{
		protected IExchangeElementCollection exchangeElements;

		public abstract void ImportElements(UIApplication application, int index, IList errors, IList warnings, IList<ExchangeUserNotification> notifications, ref int progress);

		public abstract bool TryAdd(IExchangeElement exchangeElement);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExchangeElementImporter()
		{
			exchangeElements = new ExchangeElementCollection();
		}
	}
}

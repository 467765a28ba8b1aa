using System;
using System.Runtime.CompilerServices;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
	/// <summary>
	/// Wraps one named progress step: the name is announced on construction, updated by Update and
	/// closed on Dispose, so use it in a using block to make sure the step is closed.
	/// </summary>
	public class ProgressScope : IDisposable
	{
		private string _name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProgressScope(string name)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			this._name = name;
			ProgressReporter.GetInstance().ReportStarted(this._name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update(string message)
		{
			// Updates for a scope built with a null name, or with a null message, are dropped
			// rather than passed on.
			if (this._name != null && message != null)
			{
				ProgressReporter.GetInstance().ReportMessage(this._name, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Dispose always passes the name, even when it is null, and nothing stops it from
			// running twice.
			ProgressReporter.GetInstance().ReportFinished(this._name);
		}
	}
}

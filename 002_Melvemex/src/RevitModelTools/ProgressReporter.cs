using Melvemex.Core.Runtime;

namespace RevitModelTools
{
	/// <summary>
	/// Reports the named progress steps of ProgressScope: a step is announced when it starts, each
	/// change of its message is passed on, and its end is announced; all go to the add-in's log.
	/// </summary>
	public class ProgressReporter
	{
		private static ProgressReporter instance;

		public static ProgressReporter GetInstance()
		{
			if (instance == null)
			{
				instance = new ProgressReporter();
			}
			return instance;
		}

		public void ReportStarted(string name)
		{
			Log.Info(nameof(ProgressScope), $"{name}: started");
		}

		public void ReportMessage(string name, string message)
		{
			Log.Info(nameof(ProgressScope), $"{name}: {message}");
		}

		public void ReportFinished(string name)
		{
			Log.Info(nameof(ProgressScope), $"{name}: finished");
		}
	}
}

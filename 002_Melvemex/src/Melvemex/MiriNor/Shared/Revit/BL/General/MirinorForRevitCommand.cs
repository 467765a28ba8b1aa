/*
 * Runs a Revit command with observer notifications before and after it. Command is the entry
 * point: on its first call in the process it registers one analytics observer, then notifies every
 * registered observer that the command will start, runs the subclass's SubCommand, and builds a
 * new command-data object to report that it ended. The observer list and the analytics flag are
 * static, so all subclasses share them. WillStartNotifier and EndedNotifier carry the command data
 * into the List.ForEach callbacks.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ExchangeHandlers;
using RevitModelTools;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using System;
using System.Collections.Generic;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
	/// <summary>
	/// Subclasses supply the work in SubCommand, and callers go through Command so that observers
	/// see both the start and the end.
	/// </summary>
	public abstract class MirinorForRevitCommand
	{
		/// <summary>
		/// Shared by every subclass and created in the static constructor, so it is never null.
		/// Each observer appears at most once.
		/// </summary>
		private static List<ICommandObserver> _observers;

		/// <summary>
		/// Set once the analytics observer has been added, so later Command calls do not register
		/// another one.
		/// </summary>
		private static bool _bHasAnalyticsObserver;

		protected abstract Result SubCommand(RevitModelTools.MirinorCommandData mirinorCommandData);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool RegisterObserver(ICommandObserver observer)
		{
			// Returns false for null or for an observer that is already registered. It returns
			// true only when the list grew.
			if (observer == null)
			{
				return false;
			}
			if (MirinorForRevitCommand._observers.Contains(observer))
			{
				return false;
			}
			MirinorForRevitCommand._observers.Add(observer);
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool UnregisterObserver(ICommandObserver observer)
		{
			// Returns false for null or for an observer that is not in the list, so a caller can
			// tell whether anything was removed.
			if (observer == null)
			{
				return false;
			}
			if (!MirinorForRevitCommand._observers.Contains(observer))
			{
				return false;
			}
			MirinorForRevitCommand._observers.Remove(observer);
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MirinorCommandWillStart(RevitModelTools.MirinorCommandData mirinorCommandData)
		{
			MirinorForRevitCommand.WillStartNotifier notifier = new MirinorForRevitCommand.WillStartNotifier();
			notifier.mirinorCommandData = mirinorCommandData;
			// Null data notifies no one. Observers are called in the order they were registered.
			if (notifier.mirinorCommandData == null)
			{
				return;
			}
			MirinorForRevitCommand._observers.ForEach(new Action<ICommandObserver>(notifier.Notify));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MirinorCommandEnded(RevitModelTools.MirinorCommandData mirinorCommandData)
		{
			MirinorForRevitCommand.EndedNotifier notifier = new MirinorForRevitCommand.EndedNotifier();
			notifier.mirinorCommandData = mirinorCommandData;
			// Null data is skipped here as well. Command always passes a freshly built, non-null
			// object.
			if (notifier.mirinorCommandData == null)
			{
				return;
			}
			MirinorForRevitCommand._observers.ForEach(new Action<ICommandObserver>(notifier.Notify));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Result Command(RevitModelTools.MirinorCommandData mirinorCommandData)
		{
			// mirinorCommandData must be non-null, since its getters are called directly. An
			// exception from SubCommand propagates and skips the ended notification.
			RevitModelTools.MirinorCommandData endedCommandData;
			if (!MirinorForRevitCommand._bHasAnalyticsObserver)
			{
				// The version comes from the UI application, or else from the controlled
				// application. If neither is available, it stays empty.
				string version = string.Empty;
				if (mirinorCommandData.GetUIApplication() != null && mirinorCommandData.GetUIApplication().Application != null)
				{
					version = mirinorCommandData.GetUIApplication().Application.VersionName;
				}
				else if (mirinorCommandData.GetUIControlledApplication() != null && mirinorCommandData.GetUIControlledApplication().ControlledApplication != null)
				{
					version = mirinorCommandData.GetUIControlledApplication().ControlledApplication.VersionName;
				}
				MirinorForRevitCommand.RegisterObserver(new AnalyticsCommandObserver(version));
				MirinorForRevitCommand._bHasAnalyticsObserver = true;
			}
			this.MirinorCommandWillStart(mirinorCommandData);
			Result result = this.SubCommand(mirinorCommandData);
			endedCommandData = null;
			// A blank or whitespace command name is replaced by the runtime subclass's type name.
			// A missing property list becomes an empty one.
			if (string.IsNullOrWhiteSpace(mirinorCommandData.GetCommandName()))
			{
				endedCommandData = new RevitModelTools.MirinorCommandData(mirinorCommandData.GetUIApplication(), mirinorCommandData.GetUIControlledApplication(), base.GetType().Name, mirinorCommandData.GetImage(), mirinorCommandData.GetProperties() ?? new List<KeyValuePair<string, object>>());
			}
			else
			{
				endedCommandData = new RevitModelTools.MirinorCommandData(mirinorCommandData.GetUIApplication(), mirinorCommandData.GetUIControlledApplication(), mirinorCommandData.GetCommandName(), mirinorCommandData.GetImage(), mirinorCommandData.GetProperties() ?? new List<KeyValuePair<string, object>>());
				// A named command also gets its name added as the first property.
				endedCommandData.GetProperties().Insert(0, new KeyValuePair<string, object>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251728), mirinorCommandData.GetCommandName()));
			}
			KeyValuePair<string, object> keyValuePair = new KeyValuePair<string, object>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251736), base.GetType().Assembly.ManifestModule.Name);
			// Inserted at index 0 after the name, so the module entry ends up first. For a command
			// named "Export" with properties [p], the list becomes [module, name "Export", p].
			endedCommandData.GetProperties().Insert(0, keyValuePair);
			this.MirinorCommandEnded(endedCommandData);
			// The subclass's result is returned unchanged, whatever the observers did.
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected MirinorForRevitCommand()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static MirinorForRevitCommand()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// Starts with an empty list and no analytics observer, so the first Command call adds
			// one.
			MirinorForRevitCommand._observers = new List<ICommandObserver>();
			MirinorForRevitCommand._bHasAnalyticsObserver = false;
		}

		private sealed class WillStartNotifier
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public WillStartNotifier()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void Notify(ICommandObserver observer)
			{
				observer.CommandWillStart(this.mirinorCommandData);
			}

			public RevitModelTools.MirinorCommandData mirinorCommandData;
		}

		private sealed class EndedNotifier
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public EndedNotifier()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void Notify(ICommandObserver observer)
			{
				observer.CommandEnded(this.mirinorCommandData);
			}

			public RevitModelTools.MirinorCommandData mirinorCommandData;
		}
	}
}

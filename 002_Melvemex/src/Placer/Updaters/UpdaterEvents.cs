namespace Placer.Updaters
{
	using System;

	/// <summary>
	/// Raises updater message events.
	/// </summary>
	public class UpdaterEvents
	{
		/// <summary>
		/// Class instance.
		/// </summary>
		private static UpdaterEvents instance;

		/// <summary>
		/// Gets the class instance.
		/// </summary>
		public static UpdaterEvents GetInstance()
		{
			// Lazy creation has no locking, so two threads arriving at once could each build an
			// instance.
			if (UpdaterEvents.instance == null)
			{
				UpdaterEvents.instance =
					new UpdaterEvents();
			}

			return UpdaterEvents.instance;
		}

		public event EventHandler<
			UpdaterMessageEventArgs>
				ForgetMessage;

		/// <summary>
		/// Raises forget message event.
		/// </summary>
		public void RaiseForgetMessage(
			string message)
		{
			// A new args object per raise keeps one listener's changes from reaching the next
			// raise.
			UpdaterMessageEventArgs args =
				new UpdaterMessageEventArgs();
			args.Message = message;

			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null reference.
			EventHandler<UpdaterMessageEventArgs> handler = this.ForgetMessage;
			if (handler != null)
				handler(this, args);
		}

		public event EventHandler<
			UpdaterMessageEventArgs>
				RememberMessage;

		/// <summary>
		/// Raises remember message event.
		/// </summary>
		public void RaiseRememberMessage(
			string message)
		{
			UpdaterMessageEventArgs args =
				new UpdaterMessageEventArgs();
			args.Message = message;

			EventHandler<UpdaterMessageEventArgs> handler = this.RememberMessage;
			if (handler != null)
				handler(this, args);
		}

		public event EventHandler<
			UpdaterMessageEventArgs>
				ChangeMessage;

		/// <summary>
		/// Raises change message event.
		/// </summary>
		public void RaiseChangeMessage(
			string message,
			string importance)
		{
			UpdaterMessageEventArgs args =
				new UpdaterMessageEventArgs();
			args.Message = message;
			// Only change messages carry importance; forget and remember messages leave it null.
			args.Importance = importance;

			EventHandler<UpdaterMessageEventArgs> handler = this.ChangeMessage;
			if (handler != null)
				handler(this, args);
		}
	}
}

namespace Placer.Updaters
{
	using System;

	/// <summary>
	/// Updater message state.
	/// </summary>
	public class UpdaterMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Updater message text.
		/// </summary>
		private string message;

		/// <summary>
		/// Updater message importance.
		/// </summary>
		private string importance;

		/// <summary>
		/// Gets or sets updater message text.
		/// </summary>
		public string Message
		{
			// Plain fields with no validation, so Message and Importance may be null or empty.
			get { return this.message; }
			set { this.message = value; }
		}

		/// <summary>
		/// Gets or sets updater message importance.
		/// </summary>
		public string Importance
		{
			get { return this.importance; }
			set { this.importance = value; }
		}
	}
}

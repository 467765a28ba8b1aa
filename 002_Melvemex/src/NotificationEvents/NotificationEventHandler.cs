#pragma warning disable 1591

namespace NotificationEvents
{
	/// <summary>
	/// Follows the event pattern where e carries the notification raised by source.
	/// </summary>
	public delegate void NotificationEventHandler(object source, NotificationReceivedEventArgs e);
}
#pragma warning restore 1591

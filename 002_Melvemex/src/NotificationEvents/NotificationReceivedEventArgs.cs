namespace NotificationEvents
{
	/// <summary>
	/// The notification a NotificationEventHandler receives; no member of it is read by the code
	/// in the tree yet.
	/// </summary>
	public class NotificationReceivedEventArgs : System.EventArgs
	{
	}
}

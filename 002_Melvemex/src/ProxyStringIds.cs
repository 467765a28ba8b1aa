/// <summary>
/// Holds six internal integer constants with exactly the names and values of WPStrings, 1464860673
/// through 1464860678, so either class yields the same numbers.
/// </summary>
internal static class ProxyStringIds
{
	public const int WP_PROXY_AUTHENTICATION_CAPTION = 1464860673;

	public const int WP_PROXY_AUTHENTICATION_DETAILS = 1464860674;

	public const int WP_PROXY_CONFIGURATION_CAPTION = 1464860675;

	public const int WP_PROXY_CONFIGURATION_DETAILS = 1464860676;

	public const int WP_PROXY_WITHOUT_NETWORK_CONNECTION_CAPTION = 1464860677;

	public const int WP_PROXY_WITHOUT_NETWORK_CONNECTION_DETAILS = 1464860678;
}

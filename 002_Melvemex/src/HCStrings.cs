/// <summary>
/// Holds eleven internal integer constants numbered 1212350465 through 1212350475. The six PROXY
/// names repeat suffixes from WPStrings and ProxyStringIds but take values from this class's own
/// range, so HC_PROXY_CONFIGURATION_CAPTION (1212350472) and WP_PROXY_CONFIGURATION_CAPTION
/// (1464860675) are different numbers.
/// </summary>
internal static class HCStrings
{
	public const int HC_TLS_VERSION_NOT_SUPPORTED = 1212350465;

	public const int HC_MAINTENANCE_CAPTION = 1212350466;

	public const int HC_MAINTENANCE_MESSAGE = 1212350467;

	public const int HC_COMMUNICATION_ERROR_CAPTION = 1212350468;

	public const int HC_COMMUNICATION_ERROR_MESSAGE = 1212350469;

	public const int HC_PROXY_AUTHENTICATION_CAPTION = 1212350470;

	public const int HC_PROXY_AUTHENTICATION_DETAILS = 1212350471;

	public const int HC_PROXY_CONFIGURATION_CAPTION = 1212350472;

	public const int HC_PROXY_CONFIGURATION_DETAILS = 1212350473;

	public const int HC_PROXY_WITHOUT_NETWORK_CONNECTION_CAPTION = 1212350474;

	public const int HC_PROXY_WITHOUT_NETWORK_CONNECTION_DETAILS = 1212350475;
}

/// <summary>
/// Holds three internal integer constants, 1397948417 through 1397948419.
/// </summary>
internal static class SSStrings
{
	public const int SS_EXCEPTION_WRONG_TIME = 1397948417;

	public const int SS_LOGIN_TITLE = 1397948418;

	public const int SS_AUTHENTICATION_FAILED = 1397948419;
}

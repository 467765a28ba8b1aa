/// <summary>
/// Holds ten internal integer constants numbered 1162280961 through 1162280970; the first nine
/// reuse the ERRATA_GARDEN suffixes from APStrings, and EG_INCLUDE_EMAIL_ADDRESS has no AP
/// counterpart.
/// </summary>
internal static class EGStrings
{
	public const int EG_CANCEL_BUTTON_CAPTION = 1162280961;

	public const int EG_CLOSE_BUTTON_CAPTION = 1162280962;

	public const int EG_SEND_BUTTON_CAPTION = 1162280963;

	public const int EG_SEND_SCREENSHOT_CAPTION = 1162280964;

	public const int EG_TEXT1 = 1162280965;

	public const int EG_TEXT2 = 1162280966;

	public const int EG_USER_COMMENT_CAPTION = 1162280967;

	public const int EG_USER_COMMENT = 1162280968;

	public const int EG_WINDOW_CAPTION = 1162280969;

	public const int EG_INCLUDE_EMAIL_ADDRESS = 1162280970;
}

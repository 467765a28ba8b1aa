/// <summary>
/// Holds fourteen internal integer constants numbered 1346764801 through 1346764814. PF_SETTINGS,
/// PF_SIGN_OUT, PF_ABOUT, PF_HELP, PF_DOCUMENTATION, PF_NO_EMAIL_CLIENT and PF_EMAIL share suffixes
/// with PPStrings entries but use separate values.
/// </summary>
internal static class PFStrings
{
	public const int PF_MESSAGEBOX_YES = 1346764801;

	public const int PF_MESSAGEBOX_NO = 1346764802;

	public const int PF_MESSAGEBOX_OK = 1346764803;

	public const int PF_MESSAGEBOX_CANCEL = 1346764804;

	public const int PF_SETTINGS = 1346764805;

	public const int PF_SIGN_OUT = 1346764806;

	public const int PF_ABOUT = 1346764807;

	public const int PF_HELP = 1346764808;

	public const int PF_DOCUMENTATION = 1346764809;

	public const int PF_NO_EMAIL_CLIENT = 1346764810;

	public const int PF_EMAIL = 1346764811;

	public const int PF_CONTACT_US = 1346764812;

	public const int PF_BIM_ME = 1346764813;

	public const int PF_GET_STARTED = 1346764814;
}

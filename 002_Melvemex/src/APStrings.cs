/// <summary>
/// Holds 39 named integer constants whose values rise by one in declaration order, from 1095761921
/// for the first to 1095761959 for the last, so no two names share a value. The class is public and
/// the members are const, so the C# compiler copies each value into any assembly that reads it. A
/// changed number therefore reaches those assemblies only after they are rebuilt. Suffixes recur
/// elsewhere with different values: the nine ERRATA_GARDEN names reappear in EGStrings, four
/// MESSAGEBOX suffixes in PFStrings, and COMMUNICATION_ERROR in HCStrings.
/// </summary>
public static class APStrings
{
	public const int AP_COMMUNICATION_ERROR_CAPTION = 1095761921;

	public const int AP_COMMUNICATION_ERROR_MESSAGE = 1095761922;

	public const int AP_ERRATA_GARDEN_CANCEL_BUTTON_CAPTION = 1095761923;

	public const int AP_ERRATA_GARDEN_CLOSE_BUTTON_CAPTION = 1095761924;

	public const int AP_ERRATA_GARDEN_SEND_BUTTON_CAPTION = 1095761925;

	public const int AP_ERRATA_GARDEN_SEND_SCREENSHOT_CAPTION = 1095761926;

	public const int AP_ERRATA_GARDEN_TEXT1 = 1095761927;

	public const int AP_ERRATA_GARDEN_TEXT2 = 1095761928;

	/// <summary>
	/// USER_COMMENT comes before USER_COMMENT_CAPTION here, while EGStrings declares them the other
	/// way round, so no fixed offset maps one set onto the other: 1095761929 pairs with 1162280968,
	/// but 1095761930 pairs with 1162280967.
	/// </summary>
	public const int AP_ERRATA_GARDEN_USER_COMMENT = 1095761929;

	public const int AP_ERRATA_GARDEN_USER_COMMENT_CAPTION = 1095761930;

	public const int AP_ERRATA_GARDEN_WINDOW_CAPTION = 1095761931;

	public const int AP_FAMILYEXISTS_MESSAGE = 1095761932;

	public const int AP_IO_ERROR_MESSAGE = 1095761933;

	public const int AP_MESSAGEBOX_CANCEL = 1095761934;

	public const int AP_MESSAGEBOX_ERROR = 1095761935;

	public const int AP_MESSAGEBOX_INFORMATION = 1095761936;

	public const int AP_MESSAGEBOX_NO = 1095761937;

	public const int AP_MESSAGEBOX_OK = 1095761938;

	public const int AP_MESSAGEBOX_WARNING = 1095761939;

	public const int AP_MESSAGEBOX_YES = 1095761940;

	public const int AP_NO_CONTENT_CAPTION = 1095761941;

	public const int AP_NO_CONTENT_MESSAGE = 1095761942;

	public const int AP_REVIT_VERSION_NOT_SUPPORTED = 1095761943;

	public const int AP_SERVICE_NOT_AVAILABLE = 1095761944;

	public const int AP_SHAREDFAMILYEXISTS_MESSAGE = 1095761945;

	public const int AP_TASKDIALOG_TITLE = 1095761946;

	public const int AP_UAM_ACCOUNT_BANNED = 1095761947;

	public const int AP_UAM_GENERAL_ERROR = 1095761948;

	public const int AP_UAM_INVALID_INPUT = 1095761949;

	public const int AP_UAM_LOGIN_FAILED = 1095761950;

	public const int AP_UAM_LOGIN_SESSION_EXPIRED = 1095761951;

	public const int AP_UAM_LOGIN_USER_NOT_ACTIVATED = 1095761952;

	public const int AP_UAMLOGIN_EMAIL_ADDRESS = 1095761953;

	public const int AP_UAMLOGIN_FORGOT_PASSWORD = 1095761954;

	public const int AP_UAMLOGIN_PASSWORD = 1095761955;

	public const int AP_UAMLOGIN_SIGN_IN = 1095761956;

	public const int AP_UAMLOGIN_SIGN_IN_DETAILS = 1095761957;

	public const int AP_UAMLOGIN_SIGN_UP = 1095761958;

	public const int AP_UAMLOGIN_STAY_SIGN_IN = 1095761959;
}

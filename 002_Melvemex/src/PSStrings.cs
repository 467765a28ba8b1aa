/// <summary>
/// Holds 29 internal integer constants numbered 1347616769 through 1347616797 in declaration order.
/// SUBSCRIPTION and TRIAL names form parallel pairs, yet the pairs sit no fixed distance apart:
/// PS_SUBSCRIPTION_WILL_EXPIRE is 1347616777 and PS_TRIAL_WILL_EXPIRE is 1347616791, 14 apart.
/// </summary>
internal static class PSStrings
{
	public const int PS_SUBSCRIBE_NOW_TITLE = 1347616769;

	public const int PS_SUBSCRIBE_NOW_BUTTON_TEXT = 1347616770;

	public const int PS_SUBSCRIBE_NOW_MESSAGE_TEXT_ALVINIX = 1347616771;

	public const int PS_SUBSCRIBE_NOW_MESSAGE_TEXT = 1347616772;

	/// <summary>
	/// PS_SUBSCRIPTION_HAS_ALMOST_EXPIRED (1347616773) and PS_TRIAL_HAS_ALMOST_EXPIRED (1347616785)
	/// are 12 apart, while the HAS_EXPIRED pair is 10 apart, because the TRIAL entries list EXPIRED
	/// before ALMOST_EXPIRED.
	/// </summary>
	public const int PS_SUBSCRIPTION_HAS_ALMOST_EXPIRED = 1347616773;

	public const int PS_SUBSCRIPTION_HAS_EXPIRED = 1347616774;

	public const int PS_RENEW_NOW = 1347616775;

	public const int PS_CONTINUE_WITHOUT_SUBSCRIPTION = 1347616776;

	public const int PS_SUBSCRIPTION_WILL_EXPIRE = 1347616777;

	public const int PS_UNLESS_YOU_SUBSCRIBE_AGAIN_DALTAVO_APP = 1347616778;

	public const int PS_RENEW_YOUR_SUBSCRIPTION_DALTAVO_APP = 1347616779;

	public const int PS_ALREADY_LOCKED_BY_OTHER_MACHINE = 1347616780;

	public const int PS_SUBSCRIBE_NOW_FOR_FUNCTIONALITY = 1347616781;

	public const int PS_SUBSCRIPTION_WILL_EXPIRE_TODAY = 1347616782;

	/// <summary>
	/// Same suffix as SSStrings.SS_EXCEPTION_WRONG_TIME, but 1347616783 here against 1397948417
	/// there.
	/// </summary>
	public const int PS_EXCEPTION_WRONG_TIME = 1347616783;

	public const int PS_TRIAL_HAS_EXPIRED = 1347616784;

	public const int PS_TRIAL_HAS_ALMOST_EXPIRED = 1347616785;

	public const int PS_GO_TO_STORE = 1347616786;

	public const int PS_CONTINUE_TRIAL = 1347616787;

	public const int PS_SUBSCRIBE_WHEN_TRIAL_EXPIRED = 1347616788;

	public const int PS_SUBSCRIBE_WHEN_TRIAL_ACTIVE = 1347616789;

	public const int PS_TRIAL_WILL_EXPIRE_TODAY = 1347616790;

	public const int PS_TRIAL_WILL_EXPIRE = 1347616791;

	public const int PS_WELCOME = 1347616792;

	public const int PS_WELCOME_START_TRIAL = 1347616793;

	public const int PS_START_TRIAL_MESSAGE = 1347616794;

	public const int PS_START_TRIAL = 1347616795;

	public const int PS_NOT_YET = 1347616796;

	public const int PS_SUBSCRIPTION_RENEWAL = 1347616797;
}

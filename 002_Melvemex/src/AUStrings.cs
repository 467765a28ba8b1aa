/// <summary>
/// Holds nine internal integer constants, numbered 1096089601 through 1096089609 in declaration
/// order, and visible only inside this assembly.
/// </summary>
internal static class AUStrings
{
	public const int AU_CHECKING_FOR_UPDATE_IN_PROGRESS = 1096089601;

	public const int AU_APPS_UPDATE_DIALOG_CAPTION = 1096089602;

	public const int AU_MANDATORY_UPDATE_AVAILABLE = 1096089603;

	public const int AU_MESSAGEBOX_ERROR = 1096089604;

	public const int AU_CANCEL = 1096089605;

	public const int AU_INFO_VERSIONS = 1096089606;

	public const int AU_RELEASE_NOTES = 1096089607;

	public const int AU_DOWNLOAD = 1096089608;

	public const int AU_DOWNLOADING = 1096089609;
}

/// <summary>
/// Holds three internal integer constants numbered 1381105665 through 1381105667.
/// </summary>
internal static class RRStrings
{
	public const int RR_CANNOT_CREATE_ANYMORE_TABS = 1381105665;

	public const int RR_CANNOT_CREATE_ANYMORE_TABS_AND_PANELS = 1381105666;

	public const int RR_CANNOT_CREATE_PANEL_IN_DESIRED_TAB = 1381105667;
}

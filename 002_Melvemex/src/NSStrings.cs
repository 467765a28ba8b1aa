/// <summary>
/// Holds 29 public integer constants numbered 1314062337 through 1314062365, each one above the
/// entry before it. Being public const, their values are copied into any referencing assembly at
/// compile time, so renumbering reaches those callers only after they are rebuilt. Many names
/// repeat suffixes from PPStrings, such as the ARTICLE_ and SELECTABLE_PROPERTY_ entries, yet the
/// values differ: NS_ARTICLE_BEND is 1314062341 while PP_ARTICLE_BEND is 1347420164.
/// </summary>
public static class NSStrings
{
	public const int NS_ERR_3DVIEW_WITHOUT_PRESELECTION = 1314062337;

	public const int NS_ERR_WRONG_VIEW = 1314062338;

	public const int NS_UNACCEPTED_NODE_SELECTION = 1314062339;

	public const int NS_ERR_LARGE_DISTANCE = 1314062340;

	public const int NS_ARTICLE_BEND = 1314062341;

	public const int NS_ARTICLE_CONNECTIONPIECE = 1314062342;

	public const int NS_ARTICLE_COUPLING = 1314062343;

	public const int NS_ARTICLE_ENDPIECE_COVER = 1314062344;

	public const int NS_ARTICLE_FLANGE = 1314062345;

	public const int NS_ARTICLE_FLOWPATH = 1314062346;

	public const int NS_ARTICLE_PIPEEQUIPMENT_ACCESS = 1314062347;

	public const int NS_ARTICLE_PIPEEQUIPMENT_COMPENSATOR = 1314062348;

	public const int NS_ARTICLE_REDUCER = 1314062349;

	public const int NS_ARTICLE_TEE = 1314062350;

	public const int NS_ARTICLE_DTEE = 1314062351;

	/// <summary>
	/// The SELECTABLE_PROPERTY entries here start with TYPE at 1314062352 and put DIAM_BRANCH
	/// before PRESSURE_STAGE and DIAM_SECOND_BRANCH after it, an order different from PPStrings.
	/// </summary>
	public const int NS_SELECTABLE_PROPERTY_TYPE = 1314062352;

	public const int NS_SELECTABLE_PROPERTY_DIAM = 1314062353;

	public const int NS_SELECTABLE_PROPERTY_DIAM_IN = 1314062354;

	public const int NS_SELECTABLE_PROPERTY_DIAM_OUT = 1314062355;

	public const int NS_SELECTABLE_PROPERTY_DIAM_BRANCH = 1314062356;

	public const int NS_SELECTABLE_PROPERTY_PRESSURE_STAGE = 1314062357;

	public const int NS_SELECTABLE_PROPERTY_DIAM_SECOND_BRANCH = 1314062358;

	public const int NS_ARTICLE_BRACKET = 1314062359;

	public const int NS_ARTICLE_COUPLING_GROOVE = 1314062360;

	public const int NS_WARNING_NO_SOLUTION_FOUND = 1314062361;

	public const int NS_WARNING_SUBSCRIPTION_EXPIRED = 1314062362;

	public const int NS_WARNING_BANNED_BRANDED_APP = 1314062363;

	/// <summary>
	/// NS_OWNER (1314062365) and WSStrings.WS_OWNER (1465057284) share a suffix but not a value.
	/// </summary>
	public const int NS_NODE_LOCKED_BY_ANOTHER_USER = 1314062364;

	public const int NS_OWNER = 1314062365;
}

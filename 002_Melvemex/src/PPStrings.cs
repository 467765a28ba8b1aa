/// <summary>
/// Holds 175 public integer constants numbered 1347420161 through 1347420335, each exactly one
/// above the constant declared before it, so any entry's value can be checked from its position.
/// Because the class is public and the members are const, other assemblies embed these numbers when
/// compiled, and renumbering reaches them only after a rebuild. Names run in roughly alphabetical
/// order up to PP_UNLOCK_ALL_MANUFACTURERS at 1347420223. Every later entry simply follows the
/// previous value, whatever its name.
/// </summary>
public static class PPStrings
{
	public const int PP_ABOUT = 1347420161;

	public const int PP_ADDING_FORMULAS_TO = 1347420162;

	public const int PP_ARE_YOU_MISSING_CONTENT = 1347420163;

	/// <summary>
	/// The ARTICLE_ names parallel those in NSStrings with other values: PP_ARTICLE_BEND is
	/// 1347420164 here against 1314062341 there.
	/// </summary>
	public const int PP_ARTICLE_BEND = 1347420164;

	public const int PP_ARTICLE_CONNECTIONPIECE = 1347420165;

	public const int PP_ARTICLE_COUPLING = 1347420166;

	public const int PP_ARTICLE_DTEE = 1347420167;

	public const int PP_ARTICLE_ENDPIECE_COVER = 1347420168;

	public const int PP_ARTICLE_FLANGE = 1347420169;

	public const int PP_ARTICLE_FLOWPATH = 1347420170;

	/// <summary>
	/// This early ARTICLE_ run has no PIPEEQUIPMENT_ACCESS entry; that one is declared much later,
	/// at 1347420228 right after PP_CHOOSE.
	/// </summary>
	public const int PP_ARTICLE_PIPEEQUIPMENT_COMPENSATOR = 1347420171;

	public const int PP_ARTICLE_REDUCER = 1347420172;

	public const int PP_ARTICLE_TEE = 1347420173;

	public const int PP_ASK_QUESTION = 1347420174;

	public const int PP_CANCEL = 1347420175;

	public const int PP_CHECKING_CACHE = 1347420176;

	public const int PP_DOCUMENTATION = 1347420177;

	public const int PP_DOWNLOADING = 1347420178;

	public const int PP_EMAIL = 1347420179;

	public const int PP_EMAIL_NAME = 1347420180;

	public const int PP_EMAIL_PHONE_NUMBER = 1347420181;

	public const int PP_EMAIL_QUESTION = 1347420182;

	public const int PP_EMAIL_SUBJECT = 1347420183;

	public const int PP_ERR_CANNOT_BE_USED_IN_EDIT_FAMILY_MODE = 1347420184;

	public const int PP_ERR_CANNOT_CREATE_MATERIAL = 1347420185;

	public const int PP_ERR_CANNOT_CREATE_TEMPORARY_PIPE = 1347420186;

	public const int PP_ERR_CANNOT_CREATE_TYPE = 1347420187;

	public const int PP_ERR_CANNOT_DOWNLOAD_FAMILY = 1347420188;

	public const int PP_ERR_CANNOT_DUPLICATE = 1347420189;

	public const int PP_ERR_COULD_NOT_LOAD_SYMBOL = 1347420190;

	public const int PP_ERR_FILE_DOES_NOT_EXIST = 1347420191;

	public const int PP_ERR_MEPCURVETYPEMAPPER_UNABLE_TO_FIND_CORRESPONDING_CURVE_TYPE = 1347420192;

	public const int PP_ERR_MIRINOR_INSTALLED = 1347420193;

	public const int PP_ERR_SYSTEM_TYPE_NOT_FOUND = 1347420194;

	public const int PP_HELP = 1347420195;

	public const int PP_MAIN_OK = 1347420196;

	public const int PP_MANUFACTURER = 1347420197;

	public const int PP_NEED_HELP = 1347420198;

	public const int PP_NO_EMAIL_CLIENT = 1347420199;

	public const int PP_PRODUCT_GROUP = 1347420200;

	public const int PP_PRODUCT_LINE = 1347420201;

	public const int PP_READY = 1347420202;

	/// <summary>
	/// These seven SELECTABLE_PROPERTY entries, 1347420203 to 1347420209, follow alphabetical order
	/// of their suffixes; an eighth, SPECIFICATION, comes much later at 1347420289.
	/// </summary>
	public const int PP_SELECTABLE_PROPERTY_DIAM = 1347420203;

	public const int PP_SELECTABLE_PROPERTY_DIAM_BRANCH = 1347420204;

	public const int PP_SELECTABLE_PROPERTY_DIAM_IN = 1347420205;

	public const int PP_SELECTABLE_PROPERTY_DIAM_OUT = 1347420206;

	public const int PP_SELECTABLE_PROPERTY_DIAM_SECOND_BRANCH = 1347420207;

	public const int PP_SELECTABLE_PROPERTY_PRESSURE_STAGE = 1347420208;

	public const int PP_SELECTABLE_PROPERTY_TYPE = 1347420209;

	public const int PP_SETTINGS = 1347420210;

	public const int PP_SETTINGS_CLEAR_CACHE = 1347420211;

	public const int PP_SETTINGS_CLEAR_CACHE_SUCCESS = 1347420212;

	public const int PP_SETTINGS_CONTENT_WARNING = 1347420213;

	public const int PP_SETTINGS_COUNTRY = 1347420214;

	public const int PP_SETTINGS_LANGUAGE = 1347420215;

	public const int PP_SETTINGS_LOCALIZATION = 1347420216;

	public const int PP_SETTINGS_PROXY_AUTHENTICATION = 1347420217;

	public const int PP_SETTINGS_PROXY_PASSWORD = 1347420218;

	public const int PP_SETTINGS_PROXY_USER_NAME = 1347420219;

	public const int PP_SETTINGS_SAVE = 1347420220;

	public const int PP_SIGN_OUT = 1347420221;

	public const int PP_SYSTEM_TYPE = 1347420222;

	public const int PP_UNLOCK_ALL_MANUFACTURERS = 1347420223;

	/// <summary>
	/// From here on names no longer follow alphabetical order, which is why COUNTRYNAME_IE and
	/// COUNTRYNAME_NL sit at 1347420224 and 1347420225 while the other country names start at
	/// 1347420293.
	/// </summary>
	public const int PP_COUNTRYNAME_IE = 1347420224;

	public const int PP_COUNTRYNAME_NL = 1347420225;

	public const int PP_GENERROR = 1347420226;

	public const int PP_CHOOSE = 1347420227;

	public const int PP_ARTICLE_PIPEEQUIPMENT_ACCESS = 1347420228;

	public const int PP_CREATE = 1347420229;

	public const int PP_SCHEDULES = 1347420230;

	public const int PP_TAGS = 1347420231;

	public const int PP_CREATE_SCHEDULES = 1347420232;

	public const int PP_SELECT_SCHEDULES_TO_CREATE = 1347420233;

	public const int PP_PIPING = 1347420234;

	public const int PP_PIPE_FITTINGS = 1347420235;

	public const int PP_PIPING_BENDABLE = 1347420236;

	public const int PP_CREATE_TAGS = 1347420237;

	public const int PP_SELECT_TAGS_TO_CREATE = 1347420238;

	public const int PP_BENDABLE_BEND_SIZE = 1347420239;

	public const int PP_BENDABLE_PIPE_SIZE = 1347420240;

	/// <summary>
	/// PP_SCHEDULE_ALREADY_LOADED (1347420241) is a separate value from
	/// PP_SCHEDULES_ALREADY_PRESENT (1347420262); the similar names do not alias.
	/// </summary>
	public const int PP_SCHEDULE_ALREADY_LOADED = 1347420241;

	public const int PP_WARNING_FLEX_PIPES_IN_SECTION_VIEW = 1347420242;

	public const int PP_CREATED_SCHEDULES = 1347420243;

	public const int PP_TELL_ME_MORE = 1347420244;

	public const int PP_CLOSE = 1347420245;

	public const int PP_SELECTED_BENDABLE = 1347420246;

	public const int PP_AVAILABLE_SOLUTIONS = 1347420247;

	public const int PP_SERIES = 1347420248;

	public const int PP_ERR_CAN_BE_USED_ONLY_IN_CEILINGPLAN_FLOORPLAN_ELEVATION_THREED = 1347420249;

	public const int PP_NOT_APPLICABLE = 1347420250;

	public const int PP_PLACE = 1347420251;

	public const int PP_ALVINIX_CUTTING_LIST = 1347420252;

	public const int PP_ALVINIX_FITTINGS = 1347420253;

	public const int PP_COUNT = 1347420254;

	public const int PP_PIPE_TYPE = 1347420255;

	public const int PP_SIZE = 1347420256;

	public const int PP_LENGTH = 1347420257;

	public const int PP_DESCRIPTION = 1347420258;

	public const int PP_TYPE = 1347420259;

	public const int PP_ARTICLE_NUMBER = 1347420260;

	public const int PP_GTIN = 1347420261;

	public const int PP_SCHEDULES_ALREADY_PRESENT = 1347420262;

	public const int PP_ARTICLE_BRACKET = 1347420263;

	public const int PP_ALVINIX_PLACE_PIPES_FITTINGS_EQUIPMENT = 1347420264;

	/// <summary>
	/// Three SUCCESSFULLY_LOADED entries (1347420265 to 1347420267) are followed by three
	/// ALREADY_LOADED ones in the same order (1347420268 to 1347420270), so each ALREADY value is
	/// its SUCCESSFULLY counterpart plus three.
	/// </summary>
	public const int PP_TAG_SUCCESSFULLY_LOADED = 1347420265;

	public const int PP_TAG_BENDABLE_BEND_SIZE_SUCCESSFULLY_LOADED = 1347420266;

	public const int PP_TAG_BENDABLE_PIPE_SIZE_SUCCESSFULLY_LOADED = 1347420267;

	public const int PP_TAG_ALREADY_LOADED = 1347420268;

	public const int PP_TAG_BENDABLE_BEND_SIZE_ALREADY_LOADED = 1347420269;

	public const int PP_TAG_BENDABLE_PIPE_SIZE_ALREADY_LOADED = 1347420270;

	public const int PP_UPDATE_OUTDATEDCURVETYPE_QUESTION = 1347420271;

	public const int PP_ERR_CANNOT_BE_USED_IN_SCHEDULES = 1347420272;

	public const int PP_RETRIEVING_ARTICLE_DATA_FROM_THE_SERVER = 1347420273;

	public const int PP_ARTICLE_PIPEEQUIPMENT_DRAIN = 1347420274;

	public const int PP_ARTICLE_PIPEEQUIPMENT_HOUSECONNECTION = 1347420275;

	public const int PP_ARTICLE_PIPEEQUIPMENT_SIPHON = 1347420276;

	public const int PP_SUBSCRIBE_NOW_FOR_BENDABLE_FUNCTIONALITY = 1347420277;

	public const int PP_ARTICLE_PIPEEQUIPMENT_FLOWDRAIN = 1347420278;

	public const int PP_SANITARY_PLACE_PIPES_FITTINGS_EQUIPMENT = 1347420279;

	public const int PP_ARTICLE_COUPLING_GROOVE = 1347420280;

	/// <summary>
	/// Each _SANITARY name is its own entry, apart from the plain one: PP_ARTICLE_TEE is 1347420173
	/// and PP_ARTICLE_TEE_SANITARY is 1347420281.
	/// </summary>
	public const int PP_ARTICLE_TEE_SANITARY = 1347420281;

	public const int PP_ARTICLE_YPICE = 1347420282;

	public const int PP_OPTIMIZE_AUTOROUTING = 1347420283;

	public const int PP_OPTIMIZATION_SETTINGS = 1347420284;

	public const int PP_ARTICLE_REDUCER_SANITARY = 1347420285;

	public const int PP_ARTICLE_DTEE_SANITARY = 1347420286;

	public const int PP_ARTICLE_PIPEEQUIPMENT_BALLVALVE = 1347420287;

	public const int PP_ARTICLE_SADDLE = 1347420288;

	public const int PP_SELECTABLE_PROPERTY_SPECIFICATION = 1347420289;

	public const int PP_ARTICLE_TYPE = 1347420290;

	public const int PP_MANUFACTURER_ART_NO = 1347420291;

	public const int PP_ALVINIX_EQUIPMENTS = 1347420292;

	/// <summary>
	/// Sixteen more country names run from 1347420293 (RO) to 1347420308 (ES), bringing the
	/// COUNTRYNAME entries to eighteen in all, in no alphabetical order.
	/// </summary>
	public const int PP_COUNTRYNAME_RO = 1347420293;

	public const int PP_COUNTRYNAME_BE = 1347420294;

	public const int PP_COUNTRYNAME_FR = 1347420295;

	public const int PP_COUNTRYNAME_DE = 1347420296;

	public const int PP_COUNTRYNAME_UK = 1347420297;

	public const int PP_COUNTRYNAME_IT = 1347420298;

	public const int PP_COUNTRYNAME_SE = 1347420299;

	public const int PP_COUNTRYNAME_AT = 1347420300;

	public const int PP_COUNTRYNAME_EE = 1347420301;

	public const int PP_COUNTRYNAME_LT = 1347420302;

	public const int PP_COUNTRYNAME_LV = 1347420303;

	public const int PP_COUNTRYNAME_NO = 1347420304;

	public const int PP_COUNTRYNAME_PT = 1347420305;

	public const int PP_COUNTRYNAME_RU = 1347420306;

	public const int PP_COUNTRYNAME_TR = 1347420307;

	public const int PP_COUNTRYNAME_ES = 1347420308;

	public const int PP_WARNING_ONLY_INTERNATIONAL_CONTENT_AVAILABLE = 1347420309;

	/// <summary>
	/// The SUBSCRIPTION_PAGE_ entries are not contiguous: 1347420310 to 1347420316 form one run,
	/// PP_NODESOLVER interrupts at 1347420317, and 1347420318 to 1347420323 continue it.
	/// </summary>
	public const int PP_SUBSCRIPTION_PAGE_OPTIMIZEAUTOROUTING_MAIN_MESSAGE = 1347420310;

	public const int PP_SUBSCRIPTION_PAGE_BENEFIT_ACCESS_TO_MANUFACTURERS = 1347420311;

	public const int PP_SUBSCRIPTION_PAGE_BENEFIT_CREATE_SCHEDULES = 1347420312;

	public const int PP_SUBSCRIPTION_PAGE_BENEFIT_AUTOROUTINGOPTIMIZER = 1347420313;

	public const int PP_SUBSCRIPTION_PAGE_CREATESCHEDULES_MAIN_MESSAGE = 1347420314;

	public const int PP_SUBSCRIPTION_PAGE_ACCESS_TO_MANUFACTURERS_MAIN_MESSAGE = 1347420315;

	public const int PP_SUBSCRIPTION_PAGE_PAID_FUNCTIONALITY_INFO_BENEFITS = 1347420316;

	public const int PP_NODESOLVER = 1347420317;

	public const int PP_SUBSCRIPTION_PAGE_ACCESS_ALL_MANUFACTURERS_BENEFIT = 1347420318;

	public const int PP_SUBSCRIPTION_PAGE_FLEXIBLE_PIPES_BENEFIT = 1347420319;

	public const int PP_SUBSCRIPTION_PAGE_SCHEDULES_BENEFIT = 1347420320;

	public const int PP_SUBSCRIPTION_PAGE_TAGS_BENEFIT = 1347420321;

	public const int PP_SUBSCRIPTION_PAGE_NODESOLVER_BENEFIT = 1347420322;

	public const int PP_SUBSCRIPTION_PAGE_BENDABLE_INFO_BENEFITS = 1347420323;

	public const int PP_BENDABLE_PIPING = 1347420324;

	public const int PP_ARTICLE_ENDPIECE_FLANGE = 1347420325;

	public const int PP_PIPE_BENDABLE = 1347420326;

	public const int PP_ARTICLE_ENDPIECE_COVER_SANITARY = 1347420327;

	public const int PP_ARTICLE_ENDPIECE_TAP = 1347420328;

	public const int PP_DOWNLOAD_INSTALLER_ERROR = 1347420329;

	public const int PP_NO_INTERNET_CONNECTION = 1347420330;

	public const int PP_ALVINIX_BENDABLE_PIPING = 1347420331;

	/// <summary>
	/// The four BENDABLE_PIPE_ entries from 1347420332 close the class, and 1347420335 is its
	/// highest value.
	/// </summary>
	public const int PP_BENDABLE_PIPE_DESCRIPTION = 1347420332;

	public const int PP_BENDABLE_PIPE_DIAMETER = 1347420333;

	public const int PP_BENDABLE_PIPE_TOTAL_LENGTH = 1347420334;

	public const int PP_BENDABLE_PIPE_SYSTEM_TYPE = 1347420335;
}

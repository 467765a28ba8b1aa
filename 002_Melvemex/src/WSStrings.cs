/// <summary>
/// Holds four internal integer constants numbered 1465057281 through 1465057284; WS_OWNER differs
/// in value from NSStrings.NS_OWNER.
/// </summary>
internal static class WSStrings
{
	public const int WS_ERROR_OCCURED_WHILE_CHECKING_IF_DOCUMENT_HAS_ALL_CHANGES_FROM_CENTRAL_MODEL_MESSAGE = 1465057281;

	public const int WS_ELEMENTS_OWNED_BY_OTHER_USERS_UPDATE_NOT_POSSIBLE_MESSAGE = 1465057282;

	public const int WS_ELEMENTS_OUT_OF_SYNC_WITH_CENTRAL_MODEL_UPDATE_NOT_POSSIBLE_MESSAGE = 1465057283;

	public const int WS_OWNER = 1465057284;
}

namespace Newtonsoft.Json
{
	/// <summary>
	/// OptOut serializes public members unless they are ignored, while OptIn needs explicit
	/// marking.
	/// </summary>
	public enum MemberSerialization
	{
		OptOut,
		OptIn,
		Fields
	}
}

namespace Microsoft.Expression.Interactivity.Media
{
	/// <summary>
	/// Action applied to a storyboard, where SkipToFill jumps to its end state.
	/// </summary>
	public enum ControlStoryboardOption
	{
		Play,
		Stop,
		TogglePlayPause,
		Pause,
		Resume,
		SkipToFill
	}
}

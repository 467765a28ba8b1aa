/*
 * Base type for the text-model tree of plain and composite text.
 */
using System.Diagnostics;

namespace TextModel
{
	[DebuggerDisplay("BaseText")]
	public class BaseText
	{
		public BaseText()
		{
		}
	}
}

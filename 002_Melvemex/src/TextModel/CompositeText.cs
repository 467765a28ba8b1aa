/*
 * Text node that renders its child nodes in order, wrapped between two fixed delimiter strings.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace TextModel
{
	[DebuggerDisplay("CompositeText: Text = {ToString(),nq}")]
	public class CompositeText : BaseText
	{
		public CompositeText(List<BaseText> parts)
		{
			// Stores the caller's list itself, so later changes to that list show up in GetParts
			// and ToString.
			this.SetParts(parts);
		}

		public List<BaseText> GetParts()
		{
			return this.parts;
		}

		private void SetParts(List<BaseText> parts)
		{
			this.parts = parts;
		}

		public override string ToString()
		{
			// An empty parts list renders only the two delimiters; each child renders through its
			// own ToString, which allows nesting.
			return EncodedStrings.StringTable.Get(22204) + string.Join("", from item in this.GetParts()
																		   select item.ToString()) + EncodedStrings.StringTable.Get(22210);
		}

		private List<BaseText> parts;
	}
}

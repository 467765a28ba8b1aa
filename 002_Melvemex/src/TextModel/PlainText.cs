/*
 * Leaf text node that holds a string and splits it into lines on demand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TextModel
{
	[DebuggerDisplay("PlainText: Text = {Text,nq}")]
	public class PlainText : BaseText
	{
		public string Text
		{
			get
			{
				return this.text;
			}
			// The setter is private and only the constructor calls it, so the cached line list
			// cannot become out of date.
			private set
			{
				this.text = value;
			}
		}

		public PlainText(string text)
		{
			this.Text = text;
		}

		public List<string> GetLines()
		{
			if (this.lines == null)
			{
				// StringSplitOptions.None keeps empty entries, so a trailing separator produces a
				// final empty line. The split runs once and the result is cached, so callers share
				// one list.
				this.lines = new List<string>(this.Text.Split(new string[]
				{
					EncodedStrings.StringTable.Get(29810)
				}, StringSplitOptions.None));
			}
			return this.lines;
		}

		public override string ToString()
		{
			return this.Text;
		}

		private string text;

		private List<string> lines;
	}
}

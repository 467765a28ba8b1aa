/*
 * Builds a URL string by filling a composite format with arguments, then appending URL-encoded
 * name-value parameters in the order they were added. Calls chain fluently, and the string is
 * assembled only when ToString runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using EncodedStrings;

namespace UrlBuilding
{
	public class UrlBuilder
	{
		private readonly IList<Tuple<string, string>> parameters;

		private readonly string format;

		private object[] formatArguments;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UrlBuilder(string format)
		{
			this.format = format;
			parameters = new List<Tuple<string, string>>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UrlBuilder AddParameter(string name, object value)
		{
			if (!string.IsNullOrWhiteSpace(name) && value != null)
			{
				// Pairs with a blank name or a null value are silently dropped; values are encoded
				// once, here, rather than at output.
				parameters.Add(new Tuple<string, string>(name, HttpUtility.UrlEncode(value.ToString())));
			}
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UrlBuilder WithFormatArguments(params object[] args)
		{
			formatArguments = args;
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			var stringBuilder = new StringBuilder();
			if (!string.IsNullOrWhiteSpace(format))
			{
				stringBuilder.AppendFormat(format, formatArguments ?? new object[0]);
			}
			if (parameters.Count > 0)
			{
				// The leading separator depends on whether the raw format already contains the
				// first decoded string; the search looks at the format text, not the formatted
				// result.
				if (format.IndexOf(StringDecoder.Get(43626), StringComparison.Ordinal) < 0)
				{
					stringBuilder.Append(StringDecoder.Get(43626));
				}
				else
				{
					stringBuilder.Append(StringDecoder.Get(33558));
				}
				foreach (Tuple<string, string> item in parameters)
				{
					stringBuilder.AppendFormat(StringDecoder.Get(218654), item.Item1, item.Item2);
				}
				// Removes the final character written by the last parameter's template.
				stringBuilder.Length--;
			}
			return stringBuilder.ToString();
		}
	}
}

/*
 * Marks a field with a string value for one Revit version. A field can carry several of these, one
 * per version.
 */
using System;

namespace Versioning
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class RevitVersionValueAttribute : Attribute
	{
		public int RevitVersion
		{
			get
			{
				return this.revitVersion;
			}
		}

		public RevitVersionValueAttribute(int revitVersion, string value)
		{
			this.revitVersion = revitVersion;
			this.value = value;
		}

		public string GetValue()
		{
			return this.value;
		}

		private readonly int revitVersion;

		private readonly string value;
	}
}

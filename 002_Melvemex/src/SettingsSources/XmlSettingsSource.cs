using System;

namespace SettingsSources
{
	/// <summary>
	/// Reads settings from an XML file using slash-style keys. The part before the last separator
	/// names an element, and the last part names an attribute.
	/// </summary>
	public class XmlSettingsSource : SettingsSource
	{
		private readonly System.Xml.XmlDocument document;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public XmlSettingsSource(string a)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			if (System.IO.File.Exists(a))
			{
				this.document = new System.Xml.XmlDocument();
				System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(a);
				// With a null resolver, DTDs and external entities are not fetched while loading.
				xmlTextReader.XmlResolver = null;
				try
				{
					this.document.Load(xmlTextReader);
				}
				finally
				{
					// The reader is closed even when Load throws on malformed XML, so the file
					// handle is not held open.
					xmlTextReader.Close();
				}
				return;
			}
			// A path that does not exist fails here instead of leaving the document null.
			throw new Melvemex.Shared.General.Exceptions.EDaltavoException(1095500330, new object[]
			{
				a
			});
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetChildCount(string a)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(this.document);
			System.Xml.XmlNode xmlNode = this.document.SelectSingleNode(a);
			int result;
			if (xmlNode == null)
			{
				// Returns -1 so callers can tell a missing node apart from a node with zero
				// children.
				result = -1;
			}
			else
			{
				result = xmlNode.ChildNodes.Count;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string GetChildName(string a, int b)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotBelow(0, b);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(this.document);
			System.Xml.XmlNode xmlNode = this.document.SelectSingleNode(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.Below(xmlNode.ChildNodes.Count, b);
			// The index b is zero-based into the child nodes, comment and text nodes included.
			return xmlNode.ChildNodes.Item(b).Name;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string GetString(string a)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(this.document);
			// For example, a key shaped like a/b/c is split into the element path built from "a"
			// and "b", with the attribute name "c".
			string text = this.GetElementPath(a);
			string text2 = this.GetAttributeName(a);
			System.Xml.XmlNode xmlNode = this.document.SelectSingleNode(text);
			if (xmlNode != null)
			{
				System.Xml.XmlNode xmlNode2 = xmlNode.Attributes.GetNamedItem(text2);
				if (xmlNode2 != null)
				{
					return xmlNode2.Value;
				}
			}
			// Returns an empty string when either the element or the attribute is missing, so
			// callers cannot tell the two apart.
			return string.Empty;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetVersion()
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(this.document);
			System.Xml.XmlNode xmlNode = this.document.SelectSingleNode(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22336));
			if (xmlNode != null)
			{
				System.Xml.XmlNode xmlNode2 = xmlNode.Attributes.GetNamedItem(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22372));
				if (xmlNode2 != null)
				{
					// Convert.ToInt32 throws FormatException or OverflowException for text that is
					// not a valid Int32.
					return System.Convert.ToInt32(xmlNode2.Value);
				}
			}
			// A missing version element or attribute is read as version 0.
			return 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetElementPath(string a)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			// The last component is dropped here because GetAttributeName takes it as the
			// attribute name.
			a = System.IO.Path.GetDirectoryName(a);
			string text = "";
			string text2;
			// This walks up from the innermost directory and prepends each name with a separator,
			// so the original order is kept. The loop ends once no component name remains.
			for (text2 = System.IO.Path.GetFileName(a); !string.IsNullOrEmpty(text2); text2 = System.IO.Path.GetFileName(a))
			{
				text = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6354) + text2 + text;
				a = System.IO.Path.GetDirectoryName(a);
			}
			// An extra leading separator is added in front of the joined components.
			return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6354) + text;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetAttributeName(string a)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			return System.IO.Path.GetFileName(a);
		}
	}
}

/*
 * Reads localized text from one XML element whose attributes are named by language codes such as
 * "NL-BE", next to a numeric LocalizationCode and an optional DaltavoCoreKey attribute. Attribute
 * lookups and parsed values are cached on first access. GetValue with a language walks
 * CultureLanguage fallbacks: the requested code, then its minor substitutes, then, if allowed, its
 * major substitutes; GetStrictValue tries only the exact code, and the parameterless GetValue
 * takes the first language-like attribute.
 */
namespace BrarivoTR.Culture {
	using System;
	using System.Linq;
	using System.Xml.Linq;
	using System.Text.RegularExpressions;
	using Melvemex.LanguageSystem;

	public class LocalizationXMLCultureTag {
		/// <summary>
		/// Matches two letters optionally followed by hyphenated letter groups, e.g. "fr" or
		/// "NL-BE"; "LocalizationCode" fails because its third character is not a hyphen.
		/// </summary>
		static public readonly System.Text.RegularExpressions.Regex rgxLocalizationTagAttributeName = new System.Text.RegularExpressions.Regex( 
																						@"^[A-Za-z]{2}(-[A-Za-z]+)*$",
																						System.Text.RegularExpressions.RegexOptions.Compiled |
																						System.Text.RegularExpressions.RegexOptions.CultureInvariant );
		readonly XElement _xElement;
		int? _nCode = null;
		public int Code {
			get {
				if( !this._nCode.HasValue ) {
					// Requires the LocalizationCode attribute to exist and hold an integer;
					// int.Parse throws otherwise, and nothing is cached in that case.
					this._nCode = int.Parse( this.XAttributeCode.Value );
				}
				return (int)this._nCode;
			}
		}
		public bool HasKey { get { return XAttributeKey != null; } } 
		string _strKey = null;
		public string Key {
			get {
				if( this._strKey == null ) {
					this._strKey = HasKey ? this.XAttributeKey.Value : null;
				}
				return this._strKey;
			}
		}
		XAttribute _xAttribute = null;
		XAttribute XAttributeCode {
			get {
				if( this._xAttribute == null ) {
					this._xAttribute = this._xElement.Attribute( "LocalizationCode" );
				}
				return this._xAttribute; 
			}
		}
		XAttribute _xAttributeKey = null;
		XAttribute XAttributeKey {
			get {
				if( this._xAttributeKey == null ) {
					this._xAttributeKey = this._xElement.Attribute( "DaltavoCoreKey" );
				}
				return this._xAttributeKey; 
			}
		}

		public LocalizationXMLCultureTag( XElement xElement ) {
			this._xElement = xElement;
		}

		/// <summary>
		/// Takes the first matching attribute in document order, whichever language it is.
		/// </summary>
		public string GetValue() {
			XAttribute xAttribute = this._xElement.Attributes().FirstOrDefault(
				( item ) => {
					return rgxLocalizationTagAttributeName.IsMatch( item.Name.LocalName );
				} 
			);
			if( xAttribute == null ) {
				return null;
			}
			return xAttribute.Value;
		}

		public string GetValue( CultureLanguage eOutputLanguage, bool bAllowDefaultLanguage ) {
			XAttribute xAttribute = GetLargestMatchedXAttribute( eOutputLanguage, bAllowDefaultLanguage );
			if( xAttribute == null ) {
				return null;
			}
			return xAttribute.Value;
		}

		public string GetStrictValue( CultureLanguage eOutputLanguage ) {
			XAttribute xAttribute = this._xElement.Attribute( eOutputLanguage.Code );
			if( xAttribute == null ) {
				return null;
			}
			return xAttribute.Value;
		}

		/// <summary>
		/// Example for NL_BE with defaults allowed: try "NL-BE", then "NL-NL" (its minor
		/// substitute, whose own minor is null), then "EN-EN". The major pass starts from the
		/// requested language, not the last minor one, and for EN_EN it adds nothing since EN_EN
		/// has no major substitute.
		/// </summary>
		XAttribute GetLargestMatchedXAttribute( CultureLanguage eOutputLanguage, bool bAllowDefaultLanguage ) {
			XAttribute xAttribute = null;
			CultureLanguage nullableOutputLanguage = eOutputLanguage;
			while( xAttribute == null && nullableOutputLanguage != null ) {
				// Attribute names must equal Code exactly, including case.
				xAttribute = this._xElement.Attribute( nullableOutputLanguage.Code );
				nullableOutputLanguage = nullableOutputLanguage.GetSubstituteLanguage( CultureLanguage.ESubstituteLanguage.Minor );
			}
			if( bAllowDefaultLanguage ) {
				CultureLanguage nullableMajorOutputLanguage = eOutputLanguage.GetSubstituteLanguage( CultureLanguage.ESubstituteLanguage.Major );
				while( xAttribute == null && nullableMajorOutputLanguage != null ) {
					xAttribute = this._xElement.Attribute( nullableMajorOutputLanguage.Code );
					nullableMajorOutputLanguage = nullableMajorOutputLanguage.GetSubstituteLanguage( CultureLanguage.ESubstituteLanguage.Major );
				}
			}
			return xAttribute;
		}
	}
}

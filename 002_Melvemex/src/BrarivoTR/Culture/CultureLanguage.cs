/*
 * Wraps each value of EOutputLanguage except Undefinded in one shared CultureLanguage instance,
 * built lazily in the static Languages list, and maps between those instances, enum values and
 * hyphenated code strings. Lookups by code or by enum scan that list, so they return the shared
 * instances rather than new ones. Substitute lookups give a fallback language: Minor maps a
 * regional variant to a sibling, and Major falls back to EN_EN.
 */
namespace BrarivoTR.Culture {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Melvemex.LanguageSystem;

	public class CultureLanguage {
		public enum ESubstituteLanguage {
			Minor = ( 1 << 0 ),
			Major = ( 1 << 1 ),
		}
		/// <summary>
		/// Filled on first access to Languages; the constructor is private, so instances come only
		/// from this list.
		/// </summary>
		static List<CultureLanguage> _listLanguages;
		string _strCode;
		/// <summary>
		/// The enum name with underscores turned into hyphens, e.g. NL_BE gives "NL-BE"; it is
		/// computed once and cached.
		/// </summary>
		public string Code {
			get {
				if( _strCode == null ) {
					_strCode = OutputLanguage.ToString().Replace( '_', '-' );
				}
				return _strCode;
			}
		}
		readonly EOutputLanguage _eOutputLanguage;
		public EOutputLanguage OutputLanguage {
			get {
				return _eOutputLanguage;
			}
		}

		static public List<CultureLanguage> Languages {
			get {
				if( _listLanguages == null ) {
					_listLanguages = Enum.GetValues( typeof( EOutputLanguage ) )
						.Cast<EOutputLanguage>()
						.Where( ( item ) => { return item != EOutputLanguage.Undefinded; } )
						.Select( ( item ) => { return new CultureLanguage( item ); } )
						.ToList(); ;
				}
				return _listLanguages;
			}
		}
		
		/// <summary>
		/// Ordinal, case-sensitive match against Code; returns null when no language has that code,
		/// including for null input.
		/// </summary>
		static public CultureLanguage FromCode( string strCode ) {
			return Languages.FirstOrDefault( ( item ) => {
				return item.Code.Equals( strCode, StringComparison.Ordinal );
			} );
		}

		static public CultureLanguage FromOutputLanguage( EOutputLanguage eOutputLanguage ) {
			return Languages.FirstOrDefault( ( item ) => {  
				return item.IsLanguage( eOutputLanguage );
			} );
		}

		public override int GetHashCode() {
			return OutputLanguage.GetHashCode();
		}

		CultureLanguage( EOutputLanguage eOutputLanguage ) {
		 	_eOutputLanguage = eOutputLanguage;
		}

		/// <summary>
		/// Any value other than exactly Minor or Major, such as both flags combined, leaves the
		/// result null.
		/// </summary>
		public CultureLanguage GetSubstituteLanguage( ESubstituteLanguage esl ) {
			CultureLanguage nullableResultOutputLanguage = null;
			switch( esl ) {
				case ESubstituteLanguage.Minor: {
					nullableResultOutputLanguage = GetMinorSubstituteLanguage();
					break;
				}
				case ESubstituteLanguage.Major: {
					nullableResultOutputLanguage = GetMajorSubstituteLanguage();
					break;
				}
			}
			return nullableResultOutputLanguage;
		}

		public bool IsLanguage( EOutputLanguage eOutputLanguage ) {
			return OutputLanguage == eOutputLanguage;
		}

		/// <summary>
		/// Every language except EN_EN falls back to EN_EN; EN_EN itself has no major substitute,
		/// which ends fallback chains.
		/// </summary>
		CultureLanguage GetMajorSubstituteLanguage() {
			CultureLanguage nullableRetLanguage = null;
			EOutputLanguage eRetLanguage = EOutputLanguage.Undefinded;
			EOutputLanguage eThisLanguage = OutputLanguage;
			if( eThisLanguage == EOutputLanguage.EN_EN ) {
				eRetLanguage = EOutputLanguage.Undefinded;
			} else {
				eRetLanguage = EOutputLanguage.EN_EN;
			}
			if( eRetLanguage != EOutputLanguage.Undefinded ) {
				nullableRetLanguage = FromOutputLanguage( eRetLanguage );
			}
			return nullableRetLanguage;
		}

		/// <summary>
		/// Only NL_BE to NL_NL and FR_BE to FR_FR are mapped; all other languages, including those
		/// two targets, return null, so a minor chain is at most one step long.
		/// </summary>
		CultureLanguage GetMinorSubstituteLanguage() {
			CultureLanguage nullableRetLanguage = null;
			EOutputLanguage eRetLanguage = EOutputLanguage.Undefinded;
			switch( OutputLanguage ) {
				case EOutputLanguage.NL_BE:
					eRetLanguage = EOutputLanguage.NL_NL;
					break;
				case EOutputLanguage.FR_BE:
					eRetLanguage = EOutputLanguage.FR_FR;
					break;
			}
			if( eRetLanguage != EOutputLanguage.Undefinded ) {
				nullableRetLanguage = FromOutputLanguage( eRetLanguage );
			}
			return nullableRetLanguage;
		}
	}
}

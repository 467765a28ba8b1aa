using System;
using System.Runtime.CompilerServices;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace ArgumentGuards
{
	internal static class Guard
	{
		/// <summary>
		/// Überprüft, ob der angegebene <see cref="T:System.Object" /> <c>null</c> ist.
		/// </summary>
		/// <param name="value">Der zu überprüfende Parameter.</param>
		/// <param name="paramName">Der Name des Parameters.</param>
		/// <exception cref="T:System.ArgumentNullException"> <paramref name="value" /> ist <c>null</c>. </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void NotNull(object value, string paramName)
		{
			// Only a null reference is rejected; any non-null object passes.
			bool isNull = value == null;
			if (isNull)
			{
				throw new ArgumentNullException(paramName, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226904));
			}
		}

		/// <summary>
		/// Überprüft, ob der angegebene <see cref="T:System.Object" /> <c>null</c> ist.
		/// </summary>
		/// <param name="value">Der zu überprüfende Parameter.</param>
		/// <exception cref="T:System.ArgumentNullException"> <paramref name="value" /> ist <c>null</c>. </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete("This method will be removed. Please throw instead an exception with a proper message for the situation")]
		public static void NotNull(object value)
		{
			bool isNull = value == null;
			if (isNull)
			{
				// No parameter name is available here, so an empty string takes its place in the
				// exception.
				throw new ArgumentNullException(string.Empty, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226904));
			}
		}

		/// <summary>
		/// Überprüft, ob die angegebene <see cref="T:System.String" /> <c>null</c> oder leer ist.
		/// </summary>
		/// <param name="value">Der zu überprüfende Parameter.</param>
		/// <param name="paramName">Der Name des Parameters.</param>
		/// <exception cref="T:System.ArgumentException"> <paramref name="value" /> ist leer. </exception>
		/// <exception cref="T:System.ArgumentNullException"> <paramref name="value" /> ist <c>null</c>. </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void NotNullOrEmpty(string value, string paramName)
		{
			// Null is checked before Length, so a null value raises ArgumentNullException instead
			// of NullReferenceException.
			bool isNull = value == null;
			if (isNull)
			{
				throw new ArgumentNullException(paramName, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226950));
			}
			// Only a zero-length string counts as empty. Whitespace such as " " passes.
			bool isEmpty = value.Length == 0;
			if (isEmpty)
			{
				// Unlike the null case, this exception carries no parameter name.
				throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227010));
			}
		}

		/// <summary>
		/// Überprüft die angegebene Bedingung.
		/// </summary>
		/// <param name="value">Der zu überprüfende boolsche Wert.</param>
		/// <exception cref="T:System.ArgumentException"> <paramref name="value" /> ist <see langword="false" />. </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete("This method will be removed. Please throw instead an exception with a proper message for the situation")]
		public static void True(bool value)
		{
			// Throws on false; there is no condition text or parameter name to report.
			bool isFalse = !value;
			if (isFalse)
			{
				throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227072));
			}
		}
	}
}

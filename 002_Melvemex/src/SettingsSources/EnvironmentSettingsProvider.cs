using System;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SettingsSources
{
	/// <summary>
	/// A shared default settings source exposed to COM with a dual class interface. It reads only
	/// from environment variables, and every write method ignores its input.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("1692E7F4-D679-42ca-82D4-E6E8112688B2")]
	[ComVisible(true)]
	public class EnvironmentSettingsProvider : IComSettingsProvider
	{
		/// <summary>
		/// This is the single shared instance, created on the first call to
		/// GetInstance and reused after that.
		/// </summary>
		private static EnvironmentSettingsProvider instance;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IComSettingsProvider GetProvider()
		{
			return EnvironmentSettingsProvider.GetInstance();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetString(string a, string b)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			// A null here means the variable is not set. A variable that is set to an empty string
			// is returned as it is, and the default is not used.
			string text = Environment.GetEnvironmentVariable(a);
			if (text == null)
			{
				text = b;
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool GetBool(string a, [MarshalAs(UnmanagedType.U1)] bool b)
		{
			// This always returns false, whatever the key or default is.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetInt(string a, int b)
		{
			// This always returns -1, whatever the key or default is.
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double GetDouble(string a, double b)
		{
			// This always returns -1.0, whatever the key or default is.
			return -1.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual StringCollection GetStringCollection(string a, string b)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(a);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(b);
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(b);
			StringCollection result = new StringCollection();
			// The default is null, so an unset variable gives an empty collection rather than a
			// parsed default.
			string text = this.GetString(a, null);
			if (text != null)
			{
				// Every character of b is a separate delimiter. Empty pieces are kept, so "x;;y"
				// split on ";" gives "x", "" and "y".
				char[] separator = b.ToCharArray();
				foreach (string value in text.Split(separator))
				{
					result.Add(value);
				}
			}
			return result;
		}

		/// <summary>
		/// Writes are ignored, so values stay as the environment holds them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetString(string a, string b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetBool(string a, [MarshalAs(UnmanagedType.U1)] bool b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetInt(string a, int b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetDouble(string a, double b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetStringCollection(string a, StringCollection b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EnvironmentSettingsProvider GetInstance()
		{
			// The check and the assignment are not synchronized.
			if (EnvironmentSettingsProvider.instance == null)
			{
				EnvironmentSettingsProvider.instance = new EnvironmentSettingsProvider();
			}
			return EnvironmentSettingsProvider.instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EnvironmentSettingsProvider()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static EnvironmentSettingsProvider()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}
	}
}

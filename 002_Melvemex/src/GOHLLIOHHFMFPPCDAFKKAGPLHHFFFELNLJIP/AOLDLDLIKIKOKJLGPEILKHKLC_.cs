/*
 * Produces unique file names against a set of names already in use, and renders objects as
 * indented text. FileNameUtility holds the naming logic over a Hashtable of taken names.
 * FileNameService exposes the same three variants to COM: it copies a ComStringCollection into a
 * fresh Hashtable and delegates, so nothing is shared between calls. ComStringCollection
 * re-exposes StringCollection members for COM clients. ObjectDumper walks an object graph by
 * reflection and writes one line per value into a per-call StringBuilder, with indentation
 * tracking recursion depth.
 */
namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Xml.Serialization;
	using System.Windows.Forms;
	using System.Resources;
	using System.Reflection;
	using Melvemex.Shared.General.Exceptions;

	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach this class only through
	/// IComStringCollection, so they bind to the members hidden below with new. Code holding a
	/// plain StringCollection reference still calls the base members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("A0234B44-5C95-4e9a-A1BA-9D92C0ECBD79")]
	public class ComStringCollection : StringCollection, IComStringCollection
	{
		#region Eigenschaften
		#region Count

		/// <summary>
		/// Delegates to StringCollection.Count, which FileNameService uses as the loop bound when
		/// copying names.
		/// </summary>
		public virtual new int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				#region Sicherheitsabfragen
				#endregion

				return base.Count;
			}
		}

		#endregion
		#region Item

		/// <summary>
		/// Reads and writes go straight to the base list, so an index outside 0 to Count-1 throws
		/// ArgumentOutOfRangeException, as in StringCollection.
		/// </summary>
		public virtual new string this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				#region Sicherheitsabfragen
				#endregion

				return base[index];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				#region Sicherheitsabfragen
				#endregion

				base[index] = value;
			}
		}

		#endregion
		#endregion
		#region Methoden
		#region Add

		/// <summary>
		/// Returns the zero-based index at which the base list stored the string; null and
		/// duplicate strings are accepted, as in StringCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual new int Add(string value)
		{
			#region Sicherheitsabfragen
			#endregion

			return base.Add(value);
		}

		#endregion
		#region Clear

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual new void Clear()
		{
			#region Sicherheitsabfragen
			#endregion

			base.Clear();
		}

		#endregion
		#region Konstruktoren
		#region ComStringCollection

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ComStringCollection()
		{
			#region Sicherheitsabfragen
			#endregion

			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		#endregion
		#endregion
		#endregion
	}

	/// <summary>
	/// Abstract with a protected constructor, so it is used through its static methods or
	/// subclasses. Each method returns fileName unchanged when it is not a key of existingNames.
	/// Otherwise it builds candidates joined by a separator string from the lookup table and
	/// returns the first one not taken. The result is not added to existingNames, so a caller
	/// generating several names must add each one before the next call.
	/// </summary>
	public abstract class FileNameUtility
	{
		#region Eigenschaften
		#endregion
		#region Methoden
		#region GetUniqueFileNameWithSuffixBeforeExtension

		/// <summary>
		/// Inserts the disambiguating part between the base name and the extension. Every argument
		/// passes through the NotNull and NotNullOrEmpty checks of the shown helper before any name
		/// is built.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetUniqueFileNameWithSuffixBeforeExtension(string fileName, Hashtable existingNames, string format)
		{
			#region Sicherheitsabfragen
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(fileName);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(fileName);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(existingNames);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(format);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(format);
			#endregion

			string dateiName = fileName;

			// Rewrites the format by replacing one lookup string with another; both the
			// number-free variant and String.Format below use the rewritten value.
			format = format.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16328), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16336));

			// Number-free variant of the format, used for the first retry before any counter is
			// tried.
			string formatWithoutFileName = format.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16350), string.Empty);

			// Hashtable lookups use the default comparer, so the check is case-sensitive: a.txt
			// and A.txt count as different names.
			if(existingNames.ContainsKey(fileName))
			{
				// Aufteilen des Dateinamen in Dateiname(ohne Pfad) und Extension
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
				// GetFileNameWithoutExtension also drops the directory. For dir\report.txt the
				// candidates are built from report and .txt, and the returned name carries no
				// directory. With no extension, extension is empty and the candidate ends with the
				// format part.
				string extension = Path.GetExtension(fileName);

				// Standard Fall (Dateiname + Seperator + Extension exisitiert nicht)
				dateiName = fileNameWithoutExtension + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16366) + formatWithoutFileName + extension;
				if (existingNames.ContainsKey(dateiName))
				{
					// Wert, der angehängt wird, wenn ein Dateiname verliegt.
					int i = 2;
					// obere Grenze der Iterationen, nach der davon ausgegangen wird, dass ein Dateiname freigewählt werden kann.
					int geklaut = 1000;

					// Potenziell mehrere Dateien mit gleichem Namen vorhanden, deshalb muss solange ein anderer Wert angefügt werden, bis der Dateiname einzigartig ist.
					dateiName = fileNameWithoutExtension + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16366) + String.Format(format, i) + extension;
					// The first candidate above uses i = 2, and the loop rebuilds that same
					// candidate before incrementing, so counters 2 through 999 are tried. After
					// the candidate for 999 is built, i becomes 1000 and the loop stops even if
					// that name is taken. String.Format throws FormatException if the rewritten
					// format has unbalanced braces or a placeholder index above 0.
					while (existingNames.ContainsKey(dateiName) && i < geklaut)
					{
						dateiName = fileNameWithoutExtension + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16366) + String.Format(format, i) + extension;
						i++;
					}

					// Reached with i == 1000 only after the candidate for 999 was built; if that
					// last name is free, it is returned normally.
					if (existingNames.ContainsKey(dateiName) && i == geklaut)
					{
						throw new EDaltavoException(0x414C0057);
					}
				}
			}

			return dateiName;
		}

		#endregion
		#region GetUniqueFileNameWithPrefix

		/// <summary>
		/// Places the disambiguating part in front of the whole fileName, including any directory.
		/// For dir\a.txt, every candidate starts with the format part and ends with dir\a.txt.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetUniqueFileNameWithPrefix(string fileName, Hashtable existingNames, string format)
		{
			#region Sicherheitsabfragen
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(fileName);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(fileName);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(existingNames);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(format);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(format);
			#endregion

			string dateiName = fileName;

			format = format.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16328), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16336));

			// Removes a different lookup string than the two suffix methods do, so the number-free
			// prefix may differ from their suffix.
			string formatWithoutFileName = format.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16376), string.Empty);

			if (existingNames.ContainsKey(fileName))
			{
				dateiName = formatWithoutFileName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + fileName;
				if (existingNames.ContainsKey(dateiName))
				{
					// Wert, der angehängt wird, wenn ein Dateiname verliegt.
					int i = 2;
					// obere Grenze der Iterationen, nach der davon ausgegangen wird, dass ein Dateiname freigewählt werden kann.
					int geklaut = 1000;

					// Potenziell mehrere Dateien mit gleichem Namen vorhanden, deshalb muss solange ein anderer Wert angefügt werden, bis der Dateiname einzigartig ist.
					dateiName = String.Format(format, i) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + fileName;
					// Same counter range as the suffix methods: candidates for 2 to 999, then the
					// same exception if the last one is taken.
					while (existingNames.ContainsKey(dateiName) && i < geklaut)
					{
						dateiName = String.Format(format, i) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + fileName;
						
						i++;
					}

					if (existingNames.ContainsKey(dateiName) && i == geklaut)
					{
						throw new EDaltavoException(0x414C0057);
					}
				}
			}

			return dateiName;
		}

		#endregion
		#region GetUniqueFileNameWithSuffix

		/// <summary>
		/// Appends the disambiguating part after the whole fileName, extension included, so a.txt
		/// is followed by the separator and then the format part.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetUniqueFileNameWithSuffix(string fileName, Hashtable existingNames, string format)
		{
			#region Sicherheitsabfragen
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(fileName);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(fileName);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(existingNames);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(format);
			NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(format);
			#endregion

			string dateiName = fileName;

			format = format.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16328), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16336));

			string formatWithoutFileName = format.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16350), string.Empty);

			if (existingNames.ContainsKey(fileName))
			{
				// Standard Fall (Dateiname + Seperator + Extension exisitiert nicht)
				dateiName = fileName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16366) + formatWithoutFileName;
				if (existingNames.ContainsKey(dateiName))
				{
					// Wert, der angehängt wird, wenn ein Dateiname verliegt.
					int i = 2;

					// obere Grenze der Iterationen, nach der davon ausgegangen wird, dass ein Dateiname freigewählt werden kann.
					int geklaut = 1000;

					// Potenziell mehrere Dateien mit gleichem Namen vorhanden, deshalb muss solange ein anderer Wert angefügt werden, bis der Dateiname einzigartig ist.
					dateiName = fileName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16366) + String.Format(format, i);
					// Tries counters 2 through 999 as in the extension variant; the loop stops at
					// the first free name.
					while (existingNames.ContainsKey(dateiName) && i < geklaut)
					{
						dateiName = fileName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16366) + String.Format(format, i);
						
						i++;
					}

					if (existingNames.ContainsKey(dateiName) && i == geklaut)
					{
						throw new EDaltavoException(0x414C0057);
					}
				}
			}

			return dateiName;
		}

		#endregion
		#region Konstruktoren
		#region FileNameUtility

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected FileNameUtility()
		{
			#region Sicherheitsabfragen
			#endregion

			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		#endregion
		#endregion
		#endregion
	}

	/// <summary>
	/// Each method builds a Hashtable from the collection and hands it to the FileNameUtility
	/// method of the same name, so the COM results follow the static rules exactly.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("72043E5E-2544-478e-94B1-344584D493BD")]
	public class FileNameService : IFileNameService
	{
		#region Eigenschaften
		#endregion
		#region Methoden
		#region GetUniqueFileNameWithPrefix

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetUniqueFileNameWithPrefix(string fileName, ComStringCollection existingNames, string format)
		{
			#region Sicherheitsabfragen
			#endregion

			// Keys and values are both the name; FileNameUtility only looks at the keys.
			Hashtable _fileHashDict = new Hashtable();

			for (int i = 0; i < existingNames.Count; i++)
			{
				// Hashtable.Add throws ArgumentException if existingNames holds the same string
				// twice, and ArgumentNullException for a null entry, so callers must pass distinct
				// non-null names. A null existingNames already fails at Count with
				// NullReferenceException.
				_fileHashDict.Add(existingNames[i], existingNames[i]);
			}

			return FileNameUtility.GetUniqueFileNameWithPrefix(fileName, _fileHashDict, format);
		}

		#endregion
		#region GetUniqueFileNameWithSuffix

		/// <summary>
		/// Same copy-then-delegate pattern; the suffix goes after the full name, extension
		/// included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetUniqueFileNameWithSuffix(string fileName, ComStringCollection existingNames, string format)
		{
			#region Sicherheitsabfragen
			#endregion

			Hashtable _fileHashDict = new Hashtable();

			for (int i = 0; i < existingNames.Count; i++)
			{
				_fileHashDict.Add(existingNames[i], existingNames[i]);
			}

			return FileNameUtility.GetUniqueFileNameWithSuffix(fileName, _fileHashDict, format);
		}

		#endregion
		#region GetUniqueFileNameWithSuffixBeforeExtension

		/// <summary>
		/// Same copy-then-delegate pattern; the suffix goes before the extension, and the directory
		/// is dropped from the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetUniqueFileNameWithSuffixBeforeExtension(string fileName, ComStringCollection existingNames, string format)
		{
			#region Sicherheitsabfragen
			#endregion

			Hashtable _fileHashDict = new Hashtable();

			for (int i = 0; i < existingNames.Count; i++)
			{
				_fileHashDict.Add(existingNames[i], existingNames[i]);
			}

			return FileNameUtility.GetUniqueFileNameWithSuffixBeforeExtension(fileName, _fileHashDict, format);
		}

		#endregion
		#region Konstruktoren
		#region FileNameService

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileNameService()
		{
			#region Sicherheitsabfragen
			#endregion

			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		#endregion
		#endregion
		#endregion
	}

	public class StatusPublisher
	{
		#region Eigenschaften
		#endregion
		#region Methoden
		#region Publish

		/// <summary>
		/// MarshalAs U1 marshals the bool as a single byte for unmanaged callers. The body only
		/// reads StatusFlag.Value and discards the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Publish([MarshalAs(UnmanagedType.U1)] bool active)
		{
			#region Sicherheitsabfragen
			#endregion

			_ = StatusFlag.Value;
		}

		#endregion
		#region Konstruktoren
		#region StatusPublisher

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StatusPublisher()
		{
			#region Sicherheitsabfragen
			#endregion

			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		#endregion
		#endregion
		#endregion
	}

	/// <summary>
	/// Only creatable through the static Dump, which builds a fresh instance per call, so the seen
	/// set, level and buffer never carry over between dumps.
	/// </summary>
	public class ObjectDumper
	{
		#region Konstanten
		#endregion
		#region Eigenschaften
		#region HashListOfFoundElements

		/// <summary>
		/// Holds the GetHashCode values of non-enumerable objects already dumped. Objects are
		/// matched by hash code rather than by reference, so any two objects with equal hash codes
		/// are treated as one.
		/// </summary>
		private readonly HashSet<int> _hashListOfFoundElements;
		#endregion
		#region IndentSize

		/// <summary>
		/// Spaces per nesting level; the public Dump fixes it at 2.
		/// </summary>
		private readonly int _indentSize;
		#endregion

		#region StringBuilder

		private readonly StringBuilder _stringBuilder;
		#endregion
		#region Level

		/// <summary>
		/// Current nesting depth. Each increment in DumpElement is paired with a decrement after
		/// the recursive call, so Write indents children one step deeper and restores the level
		/// afterwards.
		/// </summary>
		private int _level;
		#endregion
		#endregion
		#region Methoden
		#region Konstruktoren
		#region ObjectDumper

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ObjectDumper(int indentSize)
		{
			#region Sicherheitsabfragen
			#endregion

			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			_indentSize = indentSize;
			_stringBuilder = new StringBuilder();
			_hashListOfFoundElements = new HashSet<int>();
		}

		#endregion
		#endregion
		#region Allgemein
		#region Dump

		/// <summary>
		/// Example: for an object with an int field Count = 3 and a property Child holding another
		/// object, the output is a line for Count at no indent, a line reading Child, then Child's
		/// members indented by two spaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Dump(object element)
		{
			#region Sicherheitsabfragen
			#endregion

			return Dump(element, 2);
		}

		#endregion
		#region AlreadyTouched

		/// <summary>
		/// Null is never treated as seen, so null items and members always go through FormatValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool AlreadyTouched(object value)
		{
			#region Sicherheitsabfragen
			#endregion

			if (value == null)
			{
				return false;
			}
			return _hashListOfFoundElements.Contains(value.GetHashCode());
		}

		#endregion
		#region Dump

		/// <summary>
		/// A new instance per call keeps the recursion state private; only this outermost
		/// DumpElement return is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string Dump(object element, int indentSize)
		{
			#region Sicherheitsabfragen
			#endregion

			ObjectDumper _dumper = new ObjectDumper(indentSize);
			return _dumper.DumpElement(element);
		}

		#endregion
		#region DumpElement

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string DumpElement(object element)
		{
			#region Sicherheitsabfragen
			#endregion

			// Null, value types and strings are leaves: each yields one formatted line with no
			// recursion.
			if (element == null || element is ValueType || element is string)
			{
				Write(FormatValue(element));
			}
			else
			{
				var _type = element.GetType();
				// Collections are not recorded, so the same list reached twice is expanded both
				// times; only its non-enumerable items go through the seen check.
				if (!typeof(IEnumerable).IsAssignableFrom(_type))
				{
					_hashListOfFoundElements.Add(element.GetHashCode());
				}
				IEnumerable _enumerableAsEnumerable = element as IEnumerable;

				if (_enumerableAsEnumerable != null)
				{
					foreach (object _item in _enumerableAsEnumerable)
					{
						// Nested collections other than strings are indented one level deeper.
						// Other items, including objects, stay at the current level, so an object
						// inside a list has its members written at the list's indentation.
						if (_item is IEnumerable && !(_item is string))
						{
							_level++;
							DumpElement(_item);
							_level--;
						}
						else if (!AlreadyTouched(_item))
						{
							DumpElement(_item);
						}
						else
						{
							// A repeated item is not dumped again; one line is written from a
							// lookup format filled with the item's full type name.
							Write(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16392), _item.GetType().FullName);
						}
					}
				}
				else
				{
					// Only public instance fields and properties produce output; methods, events
					// and nested types returned by GetMembers are skipped by the check below.
					// Members are written in the order GetMembers returns them.
					MemberInfo[] _infos = element.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance);
					foreach (MemberInfo _info in _infos)
					{
						var _fieldInfo = _info as FieldInfo;
						var _propertyInfo = _info as PropertyInfo;

						if (_fieldInfo == null && _propertyInfo == null)
							continue;

						var _memberType = (_fieldInfo != null) ? _fieldInfo.FieldType : _propertyInfo.PropertyType;
						var _value = (_fieldInfo != null)
							? _fieldInfo.GetValue(element)
							: _propertyInfo.GetValue(element, null);

						// The branch depends on the declared member type, not the runtime value.
						// An object-typed member holding an int takes the recursive branch, where
						// DumpElement still writes it as a leaf one level deeper.
						if (_memberType.IsValueType || _memberType == typeof(string))
						{
							Write(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16478), _info.Name, FormatValue(_value));
						}
						else
						{
							var _isEnumerable = typeof(IEnumerable).IsAssignableFrom(_memberType);
							Write(_info.Name);
							// Enumerable members skip the seen check and are always expanded; for
							// other members, an object already dumped is reduced to a marker line.
							// The level is raised in both cases, so the marker or the expansion
							// sits under the member name.
							bool _alreadyTouched = !_isEnumerable && AlreadyTouched(_value);
							_level++;
							if (!_alreadyTouched)
							{
								DumpElement(_value);
							}
							else
							{
								Write(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16392), _value.GetType().FullName);
							}
							_level--;
						}
					}
				}
			}

			// Each recursive call returns the whole buffer written so far; inner callers ignore
			// it, and only the outermost return reaches Dump.
			return _stringBuilder.ToString();
		}

		#endregion
		#region FormatValue

		/// <summary>
		/// Order matters. DateTime is caught before the general ValueType case so it uses the
		/// lookup format, and the '\0' char check precedes it too, so a null char yields an empty
		/// string instead of ToString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FormatValue(object value)
		{
			#region Sicherheitsabfragen
			#endregion

			if (value == null)
			{
				return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16498);
			}
			else if (value is DateTime)
			{
				return ((DateTime)value).ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16510));
			}
			else if (value is string)
			{
				return String.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16560), value);
			}
			else if (value is char && (char)value == '\0')
			{
				return string.Empty;
			}
			else if (value is ValueType)
			{
				return value.ToString();
			}
			else if (value is IEnumerable)
			{
				return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16574);
			}

			return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16584);
		}

		#endregion
		#region Write

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Write(string value, params object[] args)
		{
			#region Sicherheitsabfragen
			#endregion

			// Example: level 2 with indent size 2 gives four spaces before the text.
			string _indent = new string(' ', _level * _indentSize);
			// Formatting only happens when args are given, so a member name written alone may
			// contain braces without String.Format throwing; formatted values passed as args are
			// also inserted as-is.
			if (args != null && args.Length > 0)
			{
				value = String.Format(value, args);
			}
			_stringBuilder.AppendLine(_indent + value);
		}

		#endregion
		#endregion
		#endregion
	}
}

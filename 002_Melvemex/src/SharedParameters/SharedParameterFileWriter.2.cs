/*
 * Writes a text file into the user's temp folder, starting with the header string and then adding
 * one line per entry in rows. Each row is parsed into a SharedParameterDefinition, and its fields
 * are joined with separator strings from StringResources. The header is written before any row is
 * parsed, so a malformed row throws after the file already holds the header. WriteFile returns the
 * full path of the written file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace SharedParameters
{
	public class SharedParameterFileWriter
	{
		private readonly string fileName;

		private readonly string header;

		private readonly List<string[]> rows;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedParameterFileWriter(string fileName, string header, List<string[]> rows)
		{
			ProtectionRuntime.Instance.Initialize();
			this.fileName = fileName;
			this.header = header;
			this.rows = rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string WriteFile()
		{
			// Path.Combine returns fileName unchanged when it is rooted, so an absolute name
			// bypasses the temp folder.
			string path = Path.Combine(Path.GetTempPath(), fileName);
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.WriteAllText(path, header);
			foreach (SharedParameterDefinition current in CreateParameters())
			{
				// Each line is a prefix string followed by Guid, Name, DataType, ConstructionType,
				// Id and a visibility marker, all joined by the same separator string. Visible
				// picks between two resource strings for the marker.
				string value = StringResources.Instance.Get(193324) + current.Guid.ToString() + StringResources.Instance.Get(193318) + current.Name + StringResources.Instance.Get(193318) + current.DataType + StringResources.Instance.Get(193318) + current.ConstructionType + StringResources.Instance.Get(193318) + current.Id.ToString() + StringResources.Instance.Get(193318) + (current.Visible ? StringResources.Instance.Get(27298) : StringResources.Instance.Get(27304)) + Environment.NewLine;
				File.AppendAllText(path, value);
			}
			return path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<SharedParameterDefinition> CreateParameters()
		{
			List<SharedParameterDefinition> list = new List<SharedParameterDefinition>();
			// A null rows list throws here, while an empty one produces a file containing only the
			// header.
			foreach (string[] item in rows)
			{
				// Each row needs at least six columns. Column 0 must parse as a Guid and column 4
				// as an int, or a FormatException is thrown. Visible is true for any column-5 text
				// other than resource 27304, the same string written for false, so false values
				// round-trip.
				SharedParameterDefinition parameter = new SharedParameterDefinition(new Guid(item[0]), item[1], item[2], item[3], int.Parse(item[4].ToString()), !item[5].Equals(StringResources.Instance.Get(27304)));
				list.Add(parameter);
			}
			return list;
		}
	}
}

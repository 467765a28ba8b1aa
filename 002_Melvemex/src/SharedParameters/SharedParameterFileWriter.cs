/*
 * Turns rows of string fields into a shared parameter text file in the system temp folder. Each
 * row is first parsed into a SharedParameterDefinition. The definition is then written back as one
 * line of fields with a fixed separator between them, below a header given by the caller.
 * WriteToTempFile returns the full path of the written file.
 */
using System;
using System.IO;
using System.Collections.Generic;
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
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            this.fileName = fileName;
            this.header = header;
            this.rows = rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string WriteToTempFile()
        {
            // The path is built from the temp folder and the caller's file name. Any existing file
            // with that name is deleted first, so the output is replaced rather than added to.
            string path = Path.Combine(Path.GetTempPath(), fileName);
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // The header is written before the rows are parsed. If parsing fails, the file is left
            // holding only the header.
            File.WriteAllText(path, header);
            foreach (SharedParameterDefinition item in GetDefinitions())
            {
                // Fields are written in the order GUID, name, data type, category, group, visible.
                // The same separator string goes between each pair of fields. Visibility is
                // written as one of two literals, and a value of false uses the same literal that
                // GetDefinitions treats as hidden.
                string text = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193324) + item.GetGuid().ToString() + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193318) + item.Name + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193318) + item.DataType + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193318) + item.GetDataCategory() + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193318) + item.GetGroup().ToString() + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(193318) + (item.Visible ? MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27298) : MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27304)) + Environment.NewLine;
                File.AppendAllText(path, text);
            }

            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<SharedParameterDefinition> GetDefinitions()
        {
            List<SharedParameterDefinition> list = new List<SharedParameterDefinition>();
            foreach (string[] item in rows)
            {
                // Visibility is true for any value in entry 5 except one literal. That literal is
                // the same one written for false, so reading a written file back keeps hidden
                // parameters hidden.
                SharedParameterDefinition definition = new SharedParameterDefinition(new Guid(item[0]), item[1], item[2], item[3], int.Parse(item[4].ToString()), !item[5].Equals(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27304)));
                list.Add(definition);
            }

            return list;
        }
    }
}

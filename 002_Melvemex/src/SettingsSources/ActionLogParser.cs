namespace SettingsSources {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.IO;

    /// <summary>
    /// Reads a recorded action file into typed entries, each with a section, a kind and two values,
    /// then replays them in file order through the placing component.
    /// </summary>
    public class ActionLogParser
    {
        /// <summary>
        /// Created once by Reset and afterwards only cleared, never replaced, so it is never null
        /// after construction.
        /// </summary>
        protected System.Collections.Generic.List<ActionLogEntry> entries;
        protected int currentIndex;
        protected String loadedFilePath;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ActionLogParser()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();

            // Reset creates the entry list; Load and Replay rely on it being non-null.
            Reset();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ParseLine(string line, ref string itemType, ref string firstValue, ref string secondValue)
        {
            itemType = String.Empty;
            firstValue = String.Empty;
            secondValue = String.Empty;
            // Null or empty input leaves all three outputs empty, which Load treats as a line to
            // skip.
            if ((line != null))
            {
                if ((line.Length > 0))
                {
                    String firstPattern = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(21958);
                    String secondPattern = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(21988);
                    String thirdPattern = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22022);
                    String fourthPattern = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22052);
                    String fifthPattern = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22092);
                    String sixthPattern = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22132);
                    // The six checks are not exclusive: if a line matches several patterns, the
                    // last match wins, because each later match overwrites the kind and both
                    // values.
                    if (System.Text.RegularExpressions.Regex.Match(line, firstPattern).Success)
                    {
                        itemType = ActionLogEntry.FirstKind;
                        SplitLine(line, itemType, ref firstValue, ref secondValue);
                    }
                    if (System.Text.RegularExpressions.Regex.Match(line, secondPattern).Success)
                    {
                        itemType = ActionLogEntry.SecondKind;
                        SplitLine(line, itemType, ref firstValue, ref secondValue);
                    }
                    if (System.Text.RegularExpressions.Regex.Match(line, thirdPattern).Success)
                    {
                        itemType = ActionLogEntry.ThirdKind;
                        SplitLine(line, itemType, ref firstValue, ref secondValue);
                    }
                    if (System.Text.RegularExpressions.Regex.Match(line, fourthPattern).Success)
                    {
                        itemType = ActionLogEntry.FourthKind;
                        SplitLine(line, itemType, ref firstValue, ref secondValue);
                    }
                    if (System.Text.RegularExpressions.Regex.Match(line, fifthPattern).Success)
                    {
                        itemType = ActionLogEntry.FifthKind;
                        SplitLine(line, itemType, ref firstValue, ref secondValue);
                    }
                    if (System.Text.RegularExpressions.Regex.Match(line, sixthPattern).Success)
                    {
                        itemType = ActionLogEntry.SixthKind;
                        SplitLine(line, itemType, ref firstValue, ref secondValue);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the section name when the line is a section header, and an empty string
        /// otherwise, including for null input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual String ExtractSection(String line)
        {
            String result = String.Empty;
            if ((line != null))
            {
                if ((line.Length > 0))
                {
                    String sectionPattern = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22188);
                    if (System.Text.RegularExpressions.Regex.Match(line, sectionPattern).Success)
                    {
                        // Both markers are removed everywhere in the line, not only at its ends,
                        // and what remains becomes the section name.
                        line = line.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22204), "");
                        line = line.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22210), "");
                        result = line;
                    }
                }
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Load(String path)
        {
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(path);
            // Clears the entries from any earlier load first, so a missing file leaves the parser
            // empty instead of holding stale entries.
            Reset();

            if (System.IO.File.Exists(path))
            {
                using (System.IO.StreamReader objRead = System.IO.File.OpenText(path))
                {
                    String str = "";
                    String FirstValue = "";
                    String SecondValue = "";
                    String ItemType = "";
                    while (true)
                    {
                        String dLine;
                        // read a line of text.
                        dLine = objRead.ReadLine();
                        // A null from ReadLine means end of file, which is the loop's only exit.
                        if (dLine == null) { break; }
                        if ((dLine != null))
                        {
                            if ((dLine.Length > 0))
                            {
                                // A line ending in the continuation marker is joined with the next
                                // physical line. Replace removes that marker everywhere in the
                                // line, not only at the end. At end of file ReadLine returns null,
                                // which concatenates as an empty string, so the loop then ends.
                                while (dLine.EndsWith(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16892)))
                                {
                                    dLine = dLine.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16892), "");
                                    dLine = dLine + objRead.ReadLine();
                                }
                                String TempStr = String.Empty;
                                // A header updates the current section. Every later action line is
                                // filed under that section until the next header.
                                TempStr = this.ExtractSection(dLine);
                                if ((TempStr != null))
                                {
                                    if ((TempStr.Length > 0))
                                    {
                                        str = TempStr;
                                    }
                                }
                                FirstValue = String.Empty;
                                SecondValue = String.Empty;
                                ItemType = String.Empty;
                                // Action lines that come before the first section header are never
                                // parsed, so they are dropped.
                                if ((str.Length > 0))
                                {
                                    this.ParseLine(dLine, ref ItemType, ref FirstValue, ref SecondValue);
                                }
                                // An entry needs a section, a kind and a first value. An empty
                                // second value is allowed.
                                if (((((str != null) && (FirstValue != null)) && ((SecondValue != null) && (ItemType != null)))
                                            && ((str != "") && (FirstValue != "")))
                                            && (ItemType != ""))
                                {
                                    int AllCount = this.entries.Count;
                                    // Inserting at Count appends, so entries keep file order and
                                    // the new entry can be reached at index AllCount.
                                    this.entries.Insert(AllCount, (new ActionLogEntry()));
                                    this.entries[AllCount].SetSection(str);
                                    this.entries[AllCount].SetFirstValue(FirstValue);
                                    this.entries[AllCount].SetSecondValue(SecondValue);
                                    this.entries[AllCount].SetItemType(ItemType);
                                }
                            }
                            // Clears the values so nothing carries over into the next line.
                            FirstValue = "";
                            SecondValue = "";
                            ItemType = "";
                        }
                    }
                }
                // The path is recorded only when the file existed. Otherwise it stays empty from
                // Reset.
                this.loadedFilePath = path;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Replay()
        {
            // With no entries, the placing component is never created.
            if ((this.entries.Count > 0))
            {
                // One placing component is shared by every entry, so state it keeps between calls
                // is carried through the whole replay.
                ActionPlacement.ActionPlacer executor = new ActionPlacement.ActionPlacer();
                for (int index = 0; (index < this.entries.Count); index = (index + 1))
                {
                    // Each kind goes to its own placing call with the section and both values. An
                    // entry of any other kind is skipped.
                    if ((this.entries[index].GetItemType() == ActionLogEntry.FirstKind))
                    {
                        executor.PlaceFirstKind(this.entries[index].GetSection(), this.entries[index].GetFirstValue(), this.entries[index].GetValue());
                    }
                    if ((this.entries[index].GetItemType() == ActionLogEntry.SecondKind))
                    {
                        executor.PlaceSecondKind(this.entries[index].GetSection(), this.entries[index].GetFirstValue(), this.entries[index].GetValue());
                    }
                    if ((this.entries[index].GetItemType() == ActionLogEntry.ThirdKind))
                    {
                        executor.PlaceThirdKind(this.entries[index].GetSection(), this.entries[index].GetFirstValue(), this.entries[index].GetValue());
                    }
                    if ((this.entries[index].GetItemType() == ActionLogEntry.FourthKind))
                    {
                        executor.PlaceFourthKind(this.entries[index].GetSection(), this.entries[index].GetFirstValue(), this.entries[index].GetValue());
                    }
                    if ((this.entries[index].GetItemType() == ActionLogEntry.FifthKind))
                    {
                        executor.PlaceFifthKind(this.entries[index].GetSection(), this.entries[index].GetFirstValue(), this.entries[index].GetValue());
                    }
                    if ((this.entries[index].GetItemType() == ActionLogEntry.SixthKind))
                    {
                        executor.PlaceSixthKind(this.entries[index].GetSection(), this.entries[index].GetFirstValue(), this.entries[index].GetValue());
                    }
                }
            }
        }

        /// <summary>
        /// Splits a matched line at the last separator. The text before it becomes the first value
        /// and the text after it becomes the second. Markers specific to the kind are then stripped
        /// from the second value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SplitLine(String line, String itemType, ref String firstValue, ref String secondValue)
        {
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(itemType);
            String str = String.Empty;
            firstValue = String.Empty;
            secondValue = String.Empty;
            int separatorIndex;
            int separatorLength;
            // The first kind uses a three-character separator. All the other kinds use a
            // two-character one.
            if ((itemType == ActionLogEntry.FirstKind))
            {
                // LastIndexOf is used, so earlier separators stay inside the first value.
                separatorIndex = line.LastIndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22178));
                separatorLength = 3;
            }
            else
            {
                separatorIndex = line.LastIndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22216));
                separatorLength = 2;
            }
            // If the separator is missing (index -1) or sits at index 0 or 1, both values stay
            // empty, and Load then drops the line.
            if ((separatorIndex > 1))
            {
                str = line.Substring(0, separatorIndex);
                // This marker is stripped from both halves, whatever the kind.
                str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22224), "");
                firstValue = str;
                // Skips past the separator. For example, with the separator at index 10 and length
                // 2, the second value starts at index 12.
                str = line.Substring((separatorIndex + separatorLength));
                str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22224), "");
                if ((itemType == ActionLogEntry.SecondKind))
                {
                    str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22230), "");
                }
                else
                {
                    if ((itemType == ActionLogEntry.ThirdKind))
                    {
                        str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22246), "");
                        str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22252), "");
                    }
                    else
                    {
                        if ((itemType == ActionLogEntry.FourthKind))
                        {
                            str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22246), "");
                            str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22264), "");
                        }
                        else
                        {
                            if ((itemType == ActionLogEntry.FifthKind))
                            {
                                str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22246), "");
                                str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22282), "");
                            }
                            else
                            {
                                if ((itemType == ActionLogEntry.SixthKind))
                                {
                                    str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22246), "");
                                    str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22300), "");
                                    str = str.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22318), "");
                                }
                            }
                        }
                    }
                }
                // For the first kind, only the common marker is stripped from the second value.
                secondValue = str;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void Reset()
        {
            // The loaded path is cleared here and set again only after a successful read in Load.
            this.loadedFilePath = "";
            if ((this.entries == null))
            {
                this.entries = (new System.Collections.Generic.List<ActionLogEntry>());
            }
            else
            {
                this.entries.Clear();
            }
        }
    }
}

using System;
using System.Runtime.CompilerServices;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;

namespace RevitModelTools
{
  /// <summary>
  /// Extension helpers that read and change the font, colour, bold, italic and underline settings
  /// of a text note type through its built-in parameters. Each setter runs its change inside the
  /// supplied transaction for the type's document.
  /// </summary>
  public static class TextNoteTypeExtensions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Parameter GetFontParameter(
      this TextNoteType textNoteType)
    {
      // The built-in parameter is given by its numeric value, so a wrong number silently yields
      // another parameter or null rather than a compile error.
      return textNoteType.get_Parameter(unchecked ((BuiltInParameter) (-1006300)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasFont(this TextNoteType textNoteType)
    {
      // False when the type lacks this parameter; callers can check this before calling SetFont,
      // whose delegate calls Set on the looked-up parameter.
      return TextNoteTypeExtensions.GetFontParameter(textNoteType) != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetFont(
      this TextNoteType textNoteType)
    {
      // Stays null when the parameter is missing, so a null result means "no font parameter" as
      // well as "no value".
      string str = (string) null;
      Parameter parameter = TextNoteTypeExtensions.GetFontParameter(textNoteType);
      if (parameter != null)
        str = parameter.AsString();
      return str;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetFont(
      this TextNoteType textNoteType,
      string strFont,
      NewTransaction tr)
    {
      // The parameter is looked up again inside the delegate, so the lookup and the write happen
      // within the transaction on the same document.
      Action newTransactionDelegateMethod = () =>
      {
        Parameter parameter = TextNoteTypeExtensions.GetFontParameter(textNoteType);
        // The parameter is passed to this call before Set, which is the step that handles a
        // missing parameter.
        GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252472));
        parameter.Set(strFont);
      };
      Utilities.TransactionHelper.Execute(textNoteType.Document, tr, newTransactionDelegateMethod);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Parameter GetColorParameter(
      this TextNoteType textNoteType)
    {
      return textNoteType.get_Parameter(unchecked ((BuiltInParameter) (-1006304)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasColor(
      this TextNoteType textNoteType)
    {
      return TextNoteTypeExtensions.GetColorParameter(textNoteType) != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Color GetColor(
      this TextNoteType textNoteType)
    {
      Parameter parameter = TextNoteTypeExtensions.GetColorParameter(textNoteType);
      Color color;
      // A missing parameter yields black rather than null, so GetColor cannot tell "no parameter"
      // from a real black setting.
      if (parameter != null)
      {
        int int32 = Convert.ToInt32(parameter.AsInteger());
        // The integer packs red in the low byte, green in the next and blue in the third. For
        // example, 0x0000FF gives red 255, green 0, blue 0, and 0xFF0000 gives blue 255.
        color = new Color(Convert.ToByte(int32 & (int) byte.MaxValue), Convert.ToByte((int32 & 65280) >> 8), Convert.ToByte((int32 & 16711680) >> 16));
      }
      else
        color = new Color((byte) 0, (byte) 0, (byte) 0);
      return color;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetColor(
      this TextNoteType textNoteType,
      Color color,
      NewTransaction tr)
    {
      Action newTransactionDelegateMethod = () =>
      {
        Parameter parameter = TextNoteTypeExtensions.GetColorParameter(textNoteType);
        GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252502));
        // The colour is converted back into the stored integer form before Set, so GetColor can
        // read it again.
        parameter.Set(color.ToColorRef());
      };
      Utilities.TransactionHelper.Execute(textNoteType.Document, tr, newTransactionDelegateMethod);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Parameter GetBoldParameter(
      this TextNoteType textNoteType)
    {
      return textNoteType.get_Parameter(unchecked ((BuiltInParameter) (-1006311)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasBold(
      this TextNoteType textNoteType)
    {
      return TextNoteTypeExtensions.GetBoldParameter(textNoteType) != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsBold(
      this TextNoteType textNoteType)
    {
      // Defaults to false when the parameter is missing, the same result as a type that has it
      // switched off.
      bool flag = false;
      Parameter parameter = TextNoteTypeExtensions.GetBoldParameter(textNoteType);
      // Any non-zero stored value counts as true.
      if (parameter != null)
        flag = Convert.ToBoolean(Convert.ToInt32(parameter.AsInteger()));
      return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetBold(
      this TextNoteType textNoteType,
      bool bValue,
      NewTransaction tr)
    {
      Action newTransactionDelegateMethod = () =>
      {
        Parameter parameter = TextNoteTypeExtensions.GetBoldParameter(textNoteType);
        GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252534));
        // Stores the flag as 1 for true and 0 for false.
        parameter.Set((int) Convert.ToInt16(bValue));
      };
      Utilities.TransactionHelper.Execute(textNoteType.Document, tr, newTransactionDelegateMethod);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Parameter GetItalicParameter(
      this TextNoteType textNoteType)
    {
      return textNoteType.get_Parameter(unchecked ((BuiltInParameter) (-1006312)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasItalic(
      this TextNoteType textNoteType)
    {
      return TextNoteTypeExtensions.GetItalicParameter(textNoteType) != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsItalic(
      this TextNoteType textNoteType)
    {
      bool flag = false;
      Parameter parameter = TextNoteTypeExtensions.GetItalicParameter(textNoteType);
      if (parameter != null)
        flag = Convert.ToBoolean(Convert.ToInt32(parameter.AsInteger()));
      return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetItalic(
      this TextNoteType textNoteType,
      bool bValue,
      NewTransaction tr)
    {
      Action newTransactionDelegateMethod = () =>
      {
        Parameter parameter = TextNoteTypeExtensions.GetItalicParameter(textNoteType);
        GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252564));
        parameter.Set((int) Convert.ToInt16(bValue));
      };
      Utilities.TransactionHelper.Execute(textNoteType.Document, tr, newTransactionDelegateMethod);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Parameter GetUnderlineParameter(
      this TextNoteType textNoteType)
    {
      return textNoteType.get_Parameter(unchecked ((BuiltInParameter) (-1006313)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasUnderline(
      this TextNoteType textNoteType)
    {
      return TextNoteTypeExtensions.GetUnderlineParameter(textNoteType) != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsUnderline(
      this TextNoteType textNoteType)
    {
      bool flag = false;
      Parameter parameter = TextNoteTypeExtensions.GetUnderlineParameter(textNoteType);
      if (parameter != null)
        flag = Convert.ToBoolean(Convert.ToInt32(parameter.AsInteger()));
      return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetUnderline(
      this TextNoteType textNoteType,
      bool bValue,
      NewTransaction tr)
    {
      Action newTransactionDelegateMethod = () =>
      {
        Parameter parameter = TextNoteTypeExtensions.GetUnderlineParameter(textNoteType);
        GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull((object) parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252598));
        parameter.Set((int) Convert.ToInt16(bValue));
      };
      Utilities.TransactionHelper.Execute(textNoteType.Document, tr, newTransactionDelegateMethod);
    }
  }
}

using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
	public static class TextNoteCreator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TextNote CreateTextNote(Document document, View view, XYZ position, XYZ direction, XYZ up, double size, double width, TextAlignFlags alignment, TextNoteType noteType, string text)
		{
			TextNote textNote = null;
			// Left wins over Right, and Right wins over Center when several flags are set; with
			// none set the result is Left.
			HorizontalTextAlignment horizontal = alignment.HasFlag(TextAlignFlags.TEF_ALIGN_LEFT) ? HorizontalTextAlignment.Left : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_RIGHT) ? HorizontalTextAlignment.Right : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_CENTER) ? HorizontalTextAlignment.Center : HorizontalTextAlignment.Left));
			// Top wins over Bottom, and Bottom wins over Middle; with no flag set the result is
			// Top. The vertical value only moves the insertion point and is never passed to the
			// note options.
			VerticalTextAlignment vertical = alignment.HasFlag(TextAlignFlags.TEF_ALIGN_TOP) ? VerticalTextAlignment.Top : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_BOTTOM) ? VerticalTextAlignment.Bottom : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_MIDDLE) ? VerticalTextAlignment.Middle : VerticalTextAlignment.Top));
			// Turns the direction into a rotation angle in radians, for example (0,1) gives π/2.
			double num = global::System.Math.Atan2(direction.Y, direction.X);
			TextNoteOptions textNoteOptions = new TextNoteOptions
			{
				Rotation = num,
				HorizontalAlignment = horizontal
			};
			if (noteType != null)
			{
				textNoteOptions.TypeId = noteType.Id;
				XYZ offset = GetVerticalOffset(vertical, noteType, num);
				position += offset;
			}
			textNote = TextNote.Create(document, view.Id, position, width, text, textNoteOptions);
			// Without an explicit type the default one is known only after creation, so the offset
			// is applied to the created note's Coord instead.
			if (noteType == null)
			{
				TextNoteType textNoteType = textNote.TextNoteType;
				if (textNoteType != null)
				{
					XYZ coordOffset = GetVerticalOffset(vertical, textNote.TextNoteType, num);
					textNote.Coord = textNote.Coord + coordOffset;
				}
			}
			return textNote;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TextNote CreateTextNote(Document document, View view, XYZ position, TextAlignFlags alignment, TextNoteType noteType, string text, double rotation)
		{
			TextNote textNote = null;
			HorizontalTextAlignment horizontal = alignment.HasFlag(TextAlignFlags.TEF_ALIGN_LEFT) ? HorizontalTextAlignment.Left : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_RIGHT) ? HorizontalTextAlignment.Right : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_CENTER) ? HorizontalTextAlignment.Center : HorizontalTextAlignment.Left));
			VerticalTextAlignment vertical = alignment.HasFlag(TextAlignFlags.TEF_ALIGN_TOP) ? VerticalTextAlignment.Top : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_BOTTOM) ? VerticalTextAlignment.Bottom : (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_MIDDLE) ? VerticalTextAlignment.Middle : VerticalTextAlignment.Top));
			TextNoteOptions textNoteOptions = new TextNoteOptions
			{
				Rotation = rotation,
				HorizontalAlignment = horizontal
			};
			if (noteType != null)
			{
				textNoteOptions.TypeId = noteType.Id;
				XYZ offset = GetVerticalOffset(vertical, noteType, rotation);
				position += offset;
			}
			textNote = TextNote.Create(document, view.Id, position, text, textNoteOptions);
			if (noteType == null)
			{
				TextNoteType textNoteType = textNote.TextNoteType;
				if (textNoteType != null)
				{
					XYZ coordOffset = GetVerticalOffset(vertical, textNote.TextNoteType, rotation);
					textNote.Coord = textNote.Coord + coordOffset;
				}
			}
			return textNote;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static XYZ GetVerticalOffset(VerticalTextAlignment vertical, TextNoteType noteType, double angle)
		{
			// Takes the type's text size in millimetres, converts it to feet and scales it by 1.6
			// as the line height; 2.5 mm gives about 0.0131 ft.
			double num = Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(TextNoteTypeHelpers.GetTextSizeMillimetres(noteType).Value);
			num *= 1.6;
			// Middle moves the point by half a line height, Bottom by a full one, and Top not at
			// all.
			double num2 = (vertical == VerticalTextAlignment.Middle) ? (num / 2.0) : ((vertical == VerticalTextAlignment.Bottom) ? num : 0.0);
			// Adds a quarter turn so the shift runs perpendicular to the text direction, in the
			// view plane with Z at zero.
			angle += 1.5707963267948966;
			return new XYZ(num2 * global::System.Math.Cos(angle), num2 * global::System.Math.Sin(angle), 0.0);
		}
	}
}

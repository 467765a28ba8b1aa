// Plain stand-in for the Revit API (Revit can't be had here): text notes and their types, tags,
// annotation symbols, filled region types and colours. Values are kept as set.
namespace Autodesk.Revit.DB
{
    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public bool IsValid => true;
    }

    public enum TextAlignFlags
    {
        TEF_ALIGN_LEFT = 0x40,
        TEF_ALIGN_RIGHT = 0x80,
        TEF_ALIGN_CENTER = 0x100,
        TEF_ALIGN_TOP = 0x200,
        TEF_ALIGN_BOTTOM = 0x400,
        TEF_ALIGN_MIDDLE = 0x800
    }

    public enum HorizontalTextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    public enum VerticalTextAlignment
    {
        Top = 0,
        Middle = 1,
        Bottom = 2
    }

    public class TextElementType : ElementType
    {
        public TextElementType() { }
        public TextElementType(Document document) : base(document) { }
    }

    public class TextNoteType : TextElementType
    {
        public TextNoteType() { }
        public TextNoteType(Document document) : base(document) { }
    }

    public class TextNoteOptions
    {
        public TextNoteOptions() { }
        public TextNoteOptions(ElementId typeId) { TypeId = typeId; }

        public ElementId TypeId { get; set; }
        public HorizontalTextAlignment HorizontalAlignment { get; set; }
        public VerticalTextAlignment VerticalAlignment { get; set; }
        public double Rotation { get; set; }
    }

    public class TextElement : Element
    {
        public TextElement() { }
        public TextElement(Document document) : base(document) { }

        public string Text { get; set; }
        public XYZ Coord { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public XYZ BaseDirection { get; set; } = XYZ.BasisX;
        public XYZ UpDirection { get; set; } = XYZ.BasisY;
        public HorizontalTextAlignment HorizontalAlignment { get; set; }
        public VerticalTextAlignment VerticalAlignment { get; set; }
    }

    public class TextNote : TextElement
    {
        public TextNote() { }
        public TextNote(Document document) : base(document) { }

        public TextNoteType TextNoteType { get; set; }

        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options) =>
            Create(document, viewId, position, 0, text, options);

        public static TextNote Create(Document document, ElementId viewId, XYZ position, double width, string text, TextNoteOptions options) =>
            new TextNote(document)
            {
                OwnerViewId = viewId,
                Coord = position,
                Width = width,
                Text = text,
                TextNoteType = options?.TypeId == null ? null : document.GetElement(options.TypeId) as TextNoteType,
                HorizontalAlignment = options?.HorizontalAlignment ?? HorizontalTextAlignment.Left,
                VerticalAlignment = options?.VerticalAlignment ?? VerticalTextAlignment.Top
            };
    }

    public enum TagMode
    {
        TM_ADDBY_CATEGORY = 0,
        TM_ADDBY_MULTICATEGORY = 1,
        TM_ADDBY_MATERIAL = 2
    }

    public enum TagOrientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public class Dimension : Element
    {
        public Dimension() { }
        public Dimension(Document document) : base(document) { }

        /// <summary>The references the dimension measures between (as appended).</summary>
        public ReferenceArray References { get; } = new ReferenceArray();

        /// <summary>Whether the dimension is locked (as set).</summary>
        public bool IsLocked { get; set; }
    }

    public class ReferenceArray : System.Collections.IEnumerable
    {
        private readonly System.Collections.Generic.List<Reference> references = new System.Collections.Generic.List<Reference>();

        public int Size => references.Count;

        public void Append(Reference reference) => references.Add(reference);

        public System.Collections.IEnumerator GetEnumerator() => references.GetEnumerator();
    }

    public class IndependentTag : Element
    {
        public IndependentTag() { }
        public IndependentTag(Document document) : base(document) { }

        public ElementId TaggedLocalElementId { get; set; } = ElementId.InvalidElementId;

        /// <summary>Where the tag's head sits (as created).</summary>
        public XYZ TagHeadPosition { get; set; }

        /// <summary>
        /// A tag of the type, owned by the view, on the referenced element; a modification, so only
        /// inside a transaction. Its type is also its ELEM_TYPE_PARAM value, as filters read it.
        /// </summary>
        public static IndependentTag Create(Document document, ElementId symbolId, ElementId ownerDBViewId, Reference referenceToTag, bool addLeader, TagOrientation tagOrientation, XYZ pnt)
        {
            if (!document.IsModifiable)
            {
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("The document is not modifiable.");
            }
            IndependentTag tag = new IndependentTag(document)
            {
                OwnerViewId = ownerDBViewId,
                TypeId = symbolId,
                TaggedLocalElementId = referenceToTag.ElementId,
                TagHeadPosition = pnt
            };
            Parameter type = new Parameter(new InternalDefinition { BuiltInParameter = BuiltInParameter.ELEM_TYPE_PARAM }, StorageType.ElementId);
            type.Set(symbolId);
            tag.Parameters.Insert(type);
            return tag;
        }
    }

    public class AnnotationSymbol : FamilyInstance
    {
    }

    public class FilledRegionType : ElementType
    {
    }
}

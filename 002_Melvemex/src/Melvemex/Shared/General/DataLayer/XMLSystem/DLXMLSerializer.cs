using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Melvemex.Shared.General.TransferLayer;

namespace Melvemex.Shared.General.DataLayer.XMLSystem
{
    /// <summary>
    /// Writes a generic DTO as XML and reads it back. Each field is a Value element with its name
    /// and kind; numbers use the invariant culture; referenced DTOs are written nested in place.
    /// </summary>
    public class DLXMLSerializer
    {
        private const string DtoElement = "GenericDTO";
        private const string ValueElement = "Value";
        private const string NameAttribute = "Name";
        private const string KindAttribute = "Kind";

        public void Serialize(XmlWriter writer, DTO dto)
        {
            GenericDTO generic = dto as GenericDTO;
            if (generic == null)
            {
                throw new ArgumentException("Only a GenericDTO can be written.", nameof(dto));
            }
            writer.WriteStartElement(DtoElement);
            foreach (KeyValuePair<string, object> field in generic.Fields)
            {
                writer.WriteStartElement(ValueElement);
                writer.WriteAttributeString(NameAttribute, field.Key);
                WriteValue(writer, field.Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private void WriteValue(XmlWriter writer, object value)
        {
            SoftDTOReference reference = value as SoftDTOReference;
            DTOReferenceCollection references = value as DTOReferenceCollection;
            if (value == null)
            {
                writer.WriteAttributeString(KindAttribute, "Null");
            }
            else if (reference != null)
            {
                writer.WriteAttributeString(KindAttribute, "Reference");
                Serialize(writer, reference.DTOInstance);
            }
            else if (references != null)
            {
                writer.WriteAttributeString(KindAttribute, "References");
                for (int i = 0; i < references.Count; i++)
                {
                    Serialize(writer, references[i].DTOInstance);
                }
            }
            else if (value is string || value is double || value is int || value is long || value is bool)
            {
                writer.WriteAttributeString(KindAttribute, value.GetType().Name);
                writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else
            {
                throw new NotSupportedException("A field of type " + value.GetType().Name + " can't be written.");
            }
        }

        /// <summary>
        /// Reads the DTO at the reader's position. Fields are read into <paramref name="dto"/> when
        /// it is a GenericDTO, else into a new one, which is returned.
        /// </summary>
        public object Deserialize(XmlReader reader, DTO dto)
        {
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element || reader.Name != DtoElement)
            {
                throw new XmlException("Expected a " + DtoElement + " element, found " + reader.Name + ".");
            }
            GenericDTO result = dto as GenericDTO ?? new GenericDTO();
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return result;
            }
            reader.Read();
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                string name = reader.GetAttribute(NameAttribute);
                string kind = reader.GetAttribute(KindAttribute);
                result.set_Values(name, ReadValue(reader, kind));
            }
            reader.ReadEndElement();
            return result;
        }

        private object ReadValue(XmlReader reader, string kind)
        {
            switch (kind)
            {
                case "Null":
                    reader.Skip();
                    return null;
                case "Reference":
                case "References":
                    DTOReferenceCollection references = new DTOReferenceCollection();
                    if (reader.IsEmptyElement)
                    {
                        reader.Read();
                    }
                    else
                    {
                        reader.Read();
                        while (reader.MoveToContent() == XmlNodeType.Element)
                        {
                            references.Add(new SoftDTOReference((DTO)Deserialize(reader, null)));
                        }
                        reader.ReadEndElement();
                    }
                    if (kind == "References")
                    {
                        return references;
                    }
                    return references.Count == 0 ? null : references[0];
                default:
                    string text = reader.ReadElementContentAsString();
                    switch (kind)
                    {
                        case "String": return text;
                        case "Double": return double.Parse(text, CultureInfo.InvariantCulture);
                        case "Int32": return int.Parse(text, CultureInfo.InvariantCulture);
                        case "Int64": return long.Parse(text, CultureInfo.InvariantCulture);
                        case "Boolean": return bool.Parse(text);
                        default: throw new XmlException("Unknown value kind " + kind + ".");
                    }
            }
        }
    }
}

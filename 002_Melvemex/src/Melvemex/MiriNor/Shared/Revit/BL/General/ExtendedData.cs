/*
 * Stores string key/value pairs as a data contract and adds typed accessors on top of them.
 * Integers and doubles are converted to and from text with a culture fixed in the constructor. A
 * DTO is kept as an XML document under a single key; the DTO property parses that entry on first
 * use and caches the object, and its setter serializes straight back, so only the dictionary is
 * persisted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Runtime.Serialization;
using System.IO;
using Melvemex.Shared.General.DataLayer.XMLSystem;
using System.Globalization;
using Melvemex.Shared.General.TransferLayer;

namespace Melvemex.MiriNor.Shared.Revit.BL.General {
    [DataContract(Namespace = "Melvemex")]
    public class ExtendedData : IExtensibleDataObject {
        /// <summary>
        /// Holds members the serializer did not recognize so they survive reading and rewriting
        /// this object.
        /// </summary>
        private ExtensionDataObject _extensionData;

        public ExtensionDataObject ExtensionData {
            get => _extensionData;
            set => _extensionData = value;
        }

        private Dictionary<string, string> _data = new Dictionary<string, string>();

        [DataMember(Name = "Data", Order = 1)]
        public Dictionary<string, string> Data {
            get => _data;
            set => _data = value;
        }

        private DTO _cachedDTO = null;

        /// <summary>
        /// Number format used by the int and double conversions in both directions.
        /// </summary>
        private CultureInfo _culture;

        public ExtendedData() {
            _culture = new CultureInfo(EncodedStrings.Table.Get(200674));
        }

        public DTO DTO {
            get {
                // Only a non-null result is cached, so while the key is absent every get parses
                // again and returns null.
                if (_cachedDTO is null) {
                    _cachedDTO = ReadAsDTO(EncodedStrings.Table.Get(249326));
                }
                return _cachedDTO;
            }
            // Assigning serializes at once, keeping the entry and the cache in step; null stores a
            // fixed marker value instead of XML.
            set {
                _cachedDTO = value;
                WriteAsDTO(_cachedDTO, EncodedStrings.Table.Get(249326));
            }
        }

        public string this[string strKey] {
            get { return _data[strKey]; }
            set { _data[strKey] = value; }
        }

        public bool ContainsKey(string strKey) {
            return _data.ContainsKey(strKey);
        }

        /// <summary>
        /// Throws if the key is missing or the text is not an integer in the fixed culture.
        /// </summary>
        public int ReadAsInt(string strKey) {
            return int.Parse(_data[strKey], _culture);
        }

        /// <summary>
        /// Returns null both for a missing key and for unparsable text: "42" gives 42, "4x" gives
        /// null.
        /// </summary>
        public int? TryReadAsInt(string strKey) {
            if (_data.ContainsKey(strKey)) {
                int result;
                if (int.TryParse(_data[strKey], NumberStyles.Integer, _culture, out result)) {
                    return result;
                }
            }
            return null;
        }

        public void WriteAsInt(string strKey, int value) {
            this[strKey] = Convert.ToString(value, _culture);
        }

        public double ReadAsDouble(string strKey) {
            return double.Parse(_data[strKey], _culture);
        }

        public void WriteAsDouble(string strKey, double value) {
            this[strKey] = Convert.ToString(value, _culture);
        }

        /// <summary>
        /// bool.Parse needs no culture and accepts the "True"/"False" text that WriteAsBool
        /// produces.
        /// </summary>
        public bool ReadAsBool(string strKey) {
            return bool.Parse(_data[strKey]);
        }

        public void WriteAsBool(string strKey, bool value) {
            this[strKey] = Convert.ToString(value, _culture);
        }

        /// <summary>
        /// Unregisters the key even when the dictionary lacks it; the result only reports whether
        /// an entry was removed.
        /// </summary>
        public bool RemoveKey(string key) {
            ExtendedDataKeys.Registry.Unregister(key);
            return _data.Remove(key);
        }

        private DTO ReadAsDTO(string strFieldname) {
            DTO result = null;
            if (_data.ContainsKey(strFieldname)) {
                // Character checking is off, matching the writer settings in WriteAsDTO.
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(_data[strFieldname])))
                using (XmlReader r = XmlReader.Create(stream, new XmlReaderSettings { CheckCharacters = false })) {
                    result = new DLXMLSerializer().Deserialize(r, (DTO)null) as DTO;
                }
            }
            return result;
        }

        private void WriteAsDTO(DTO dto, string strFieldname) {
            if (dto is null) {
                _data[strFieldname] = StringConstants.Table.Values[195];
                return;
            }
            // The writer is disposed before ToArray so all buffered XML reaches the stream.
            using (var stream = new MemoryStream()) {
                using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { CheckCharacters = false, Indent = true, IndentChars = EncodedStrings.Table.Get(193318) })) {
                    w.WriteStartDocument();
                    new DLXMLSerializer().Serialize(w, dto);
                    w.WriteEndDocument();
                }
                _data[strFieldname] = Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}

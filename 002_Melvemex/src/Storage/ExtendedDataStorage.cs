/*
 * Stores an ExtendedData object on a Revit element through extensible storage, as one string field
 * in a schema that is looked up by its GUID and created on first use. Write serializes the object
 * with DataContractSerializer, deflate-compresses the bytes and Base64-encodes them before setting
 * a new entity on the element; Read reverses those steps. The serializer is built once in the
 * constructor and shared by both paths, so the stored format depends on the ExtendedData data
 * contract.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Melvemex.Revit.Utils.ExtendedData;

namespace Storage
{
    public class ExtendedDataStorage : IExtendedDataStorage
    {
        private readonly DataContractSerializer serializer;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedData Read(Element a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("LPLKEAIJGFJOJPDKLFJBJBMPHMOENHNPLHAM");
            }
            ExtendedData b = null;
            Schema c = GetSchema();
            Entity d = a.GetEntity(c);
            // An element with no entity for this schema yields an invalid entity, so Read returns
            // null rather than throwing.
            if (d.IsValid())
            {
                string e = d.Get<string>("ornxryvkktjt");
                // An empty stored string also leads to a null result.
                if (!string.IsNullOrEmpty(e))
                {
                    b = Deserialize(e);
                }
            }
            return b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(Element a, ExtendedData b)
        {
            if (a == null)
            {
                throw new ArgumentNullException("LPLKEAIJGFJOJPDKLFJBJBMPHMOENHNPLHAM");
            }
            if (b == null)
            {
                throw new ArgumentNullException("OOMBOKFJGDFPJLFEEMAOLJIGGHNDDEGPLLKO");
            }
            // A fresh entity replaces any previously stored one, so the whole ExtendedData is
            // rewritten on each call.
            Entity c = new Entity(GetSchema());
            string d = Serialize(b);
            c.Set("ornxryvkktjt", d);
            a.SetEntity(c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Schema CreateSchema()
        {
            SchemaBuilder a = new SchemaBuilder(new Guid("48484f45482d4d44642d454c454d454e542d4558544453")).SetVendorId("ABC-Software").SetSchemaName("ExtendedData").SetReadAccessLevel(AccessLevel.Public).SetWriteAccessLevel(AccessLevel.Public);
            a.AddSimpleField("ornxryvkktjt", typeof(string));
            return a.Finish();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ExtendedData Deserialize(string a)
        {
            // Steps run in reverse of Serialize: Base64 decode, inflate, then read the data
            // contract XML.
            using (MemoryStream b = new MemoryStream(Convert.FromBase64String(a)))
            {
                using (DeflateStream c = new DeflateStream(b, CompressionMode.Decompress))
                {
                    return (ExtendedData)serializer.ReadObject(c);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Schema GetSchema()
        {
            Schema a = Schema.Lookup(new Guid("48484f45482d4d44642d454c454d454e542d4558544453"));
            // Reuses the registered schema when present, otherwise builds it, so both Read and
            // Write get a schema without registering it themselves.
            if (a == null)
            {
                a = CreateSchema();
            }
            return a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Serialize(ExtendedData a)
        {
            using (MemoryStream b = new MemoryStream())
            {
                serializer.WriteObject(b, a);
                using (MemoryStream c = new MemoryStream())
                {
                    // The DeflateStream must be disposed before c.ToArray() so its final
                    // compressed block is flushed into c; reading c earlier would give truncated
                    // data.
                    using (DeflateStream d = new DeflateStream(c, CompressionMode.Compress))
                    {
                        byte[] e = b.ToArray();
                        d.Write(e, 0, e.Length);
                    }
                    return Convert.ToBase64String(c.ToArray());
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataStorage()
        {
            var rQMdyZUVCQ = typeof(Melvemex.Revit.Utils.ExtendedData.ExtendedData);
            serializer = new DataContractSerializer(rQMdyZUVCQ);
        }
    }
}

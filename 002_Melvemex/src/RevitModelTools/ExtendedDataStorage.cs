using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
namespace RevitModelTools
{
	/// <summary>
	/// Keeps ExtendedData on an element in a single string field of an extensible storage entity.
	/// The object is contract-serialized, deflate-compressed and then Base64-encoded, so the binary
	/// result fits a string field.
	/// </summary>
	internal class ExtendedDataStorage
	{
		private DataContractSerializer serializer;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedData GetExtendedData(Element element)
		{
			ExtendedData result = null;
			Schema schema = GetSchema();
			Entity entity = element.GetEntity(schema);
			// The entity is invalid when the element holds no data for this schema, and the result
			// then stays null.
			if (entity.IsValid())
			{
				string serializedData = entity.Get<string>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249198));
				// A null or empty stored string also gives null instead of a failed decode.
				if (!string.IsNullOrEmpty(serializedData))
				{
					result = Deserialize(serializedData);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetExtendedData(Element element, ExtendedData data)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(data, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(43440));
			// Setting a new entity replaces whatever the element held under this schema.
			Entity entity = new Entity(GetSchema());
			string value = Serialize(data);
			entity.Set<string>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249198), value);
			element.SetEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Schema GetSchema()
		{
			// Lookup and CreateSchema use the same GUID, so the schema is found again once it has
			// been built.
			Schema schema = Schema.Lookup(new Guid(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249226)));
			if ((object)schema == null)
			{
				schema = CreateSchema();
			}
			return schema;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Schema CreateSchema()
		{
			SchemaBuilder schemaBuilder = new SchemaBuilder(new Guid(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249226)));
			schemaBuilder.SetVendorId(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199448));
			schemaBuilder.SetSchemaName(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249302));
			schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
			schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
			schemaBuilder.AddSimpleField(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249198), typeof(string));
			return schemaBuilder.Finish();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ExtendedData Deserialize(string serializedData)
		{
			// These steps reverse Serialize: Base64 decode, then inflate, then read the contract.
			byte[] bytes = Convert.FromBase64String(serializedData);
			using (MemoryStream inputStream = new MemoryStream(bytes))
			{
				using (DeflateStream deflateStream = new DeflateStream(inputStream, CompressionMode.Decompress))
				{
					return (ExtendedData)serializer.ReadObject(deflateStream);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string Serialize(ExtendedData data)
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				serializer.WriteObject(memoryStream, data);
				using (MemoryStream memoryStream2 = new MemoryStream())
				{
					// The deflate stream must be disposed before ToArray, so that its final
					// compressed block is flushed into memoryStream2.
					using (DeflateStream deflateStream = new DeflateStream(memoryStream2, CompressionMode.Compress))
					{
						byte[] array = memoryStream.ToArray();
						deflateStream.Write(array, 0, array.Length);
					}
					return Convert.ToBase64String(memoryStream2.ToArray());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedDataStorage()
		{
			serializer = new DataContractSerializer(typeof(ExtendedData));
		}
	}
}

using System.IO;
using System.Text;
using System.Xml;
using Melvemex.Shared.General.DataLayer.XMLSystem;
using Melvemex.Shared.General.TransferLayer;
using Xunit;

namespace Melvemex.Tests
{
    public class DtoSerializerTests
    {
        [Fact]
        public void DLXMLSerializer_RoundTripsValuesAndNestedReferencesInOrder()
        {
            GenericDTO inner = new GenericDTO();
            inner.set_Values("innerDiameterInMM", 110.5);
            GenericDTO pipe = new GenericDTO();
            pipe.set_Values("strMaterial", "PE");
            pipe.set_Values("thickness", 10);
            pipe.set_Values("missing", null);
            DTOReferenceCollection references = new DTOReferenceCollection();
            references.Add(new SoftDTOReference(inner));
            pipe.set_Values("inner", references);

            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml))
            {
                new DLXMLSerializer().Serialize(writer, pipe);
            }
            GenericDTO read;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
            {
                read = (GenericDTO)new DLXMLSerializer().Deserialize(reader, null);
            }

            Assert.Equal("PE", read.get_Values("strMaterial"));
            Assert.Equal(10, read.get_Values("thickness"));
            Assert.Null(read.get_Values("missing"));
            GenericDTO readInner = (GenericDTO)((DTOReferenceCollection)read.get_Values("inner"))[0].DTOInstance;
            Assert.Equal(110.5, readInner.get_Values("innerDiameterInMM"));
            Assert.Contains("110.5", xml.ToString());
        }
    }
}

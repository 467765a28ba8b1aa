using Melvemex.CustomSerializationBinding;
using SerializationBinding;
using TypeNaming;
using Xunit;

namespace Melvemex.Tests
{
    public class TypeNameTests
    {
        [Fact]
        public void PlainTypeName_ParsesAndIsWrittenBackUnchanged()
        {
            Assert.Equal("System.Collections.Hashtable", new TypeNameConverter("System.Collections.Hashtable").Convert());
        }

        [Fact]
        public void Binder_KeepsDefaultNamesWhenQualified_AndGivesNullWhenEveryLookupFails()
        {
            var binder = new CustomSerializationBinder(BindToNameFormat.AssemblyQualified);

            binder.BindToName(typeof(System.Collections.Hashtable), out string assemblyName, out string typeName);

            Assert.Equal(typeof(System.Collections.Hashtable).Assembly.FullName, assemblyName);
            Assert.Equal("System.Collections.Hashtable", typeName);
            Assert.Equal(typeof(System.Collections.Hashtable), binder.BindToType(assemblyName, typeName));
            Assert.Null(binder.BindToType("", "No.Such.Type"));
        }
    }
}

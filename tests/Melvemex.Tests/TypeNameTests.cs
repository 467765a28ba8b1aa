using Melvemex.CustomSerializationBinding;
using SerializationBinding;
using TypeNaming;
using Xunit;

namespace Melvemex.Tests
{
    public class TypeNameTests
    {
        [Fact]
        public void TypeName_IsWrittenBackWithoutItsAssembly_AlsoInItsGenericArguments()
        {
            // The brackets and the separators are hidden strings: here the string stand-in's placeholders.
            const string open = "str_22204", close = "str_22210";
            string assembly = "str_29810mscorlibstr_29810Version=4.0.0.0str_29810Culture=neutralstr_29810PublicKeyToken=b77a5c561934e089";

            Assert.Equal("System.Collections.Hashtable", new TypeNameConverter("System.Collections.Hashtable" + assembly).Convert());
            Assert.Equal("List`1" + open + open + "System.Int32" + close + "str_22246" + open + "System.String" + close + close,
                new TypeNameConverter("List`1" + open + open + "System.Int32" + assembly + close + "str_22246" + open + "System.String" + assembly + close + close + assembly).Convert());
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

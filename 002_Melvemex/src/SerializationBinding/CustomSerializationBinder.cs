/*
 * Maps .NET types to and from the type-name strings written into serialized data, building on
 * Newtonsoft.Json's DefaultSerializationBinder. When writing, the format given at construction
 * decides whether the assembly name is kept separately or the name is rewritten by
 * TypeNameConverter with no assembly. When reading, it tries the default binder, then Type.GetType
 * on the joined name, then Type.GetType on the converted name, returning the first type found or
 * null.
 */
namespace SerializationBinding
{
    using System;
    using System.Runtime.CompilerServices;
    using Newtonsoft.Json.Serialization;
    using Melvemex.CustomSerializationBinding;
    using TypeNaming;

    public class CustomSerializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Fixed at construction and read by BindToName; BindToType does not use it.
        /// </summary>
        private readonly BindToNameFormat bindToNameFormat;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomSerializationBinder(BindToNameFormat format)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            this.bindToNameFormat = format;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            // The default binder supplies the type and assembly names that both branches start
            // from.
            new DefaultSerializationBinder().BindToName(serializedType, out var defaultAssemblyName, out var defaultTypeName);
            if (bindToNameFormat == BindToNameFormat.WithoutAssembly)
            {
                // Type and assembly are joined with a fixed separator so that TypeNameConverter
                // parses one full name and returns its form without assembly.
                string fullTypeName = defaultTypeName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(29810) + defaultAssemblyName;
                // An empty assembly name is returned with the converted type name in this format.
                assemblyName = string.Empty;
                typeName = new TypeNameConverter(fullTypeName).Convert();
                return;
            }

            assemblyName = defaultAssemblyName;
            typeName = defaultTypeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Each lookup failure below is swallowed and leaves type null, so the next fallback
            // runs; if all three fail the method returns null.
            Type type = null;
            try
            {
                type = new DefaultSerializationBinder().BindToType(assemblyName, typeName);
            }
            catch (Exception)
            {
            }

            string text = typeName;
            // The assembly is appended only when it is not blank, so a bare type name is looked up
            // as given.
            if (!string.IsNullOrWhiteSpace(assemblyName))
            {
                text = text + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(29810) + assemblyName;
            }

            if (type == null)
            {
                try
                {
                    type = Type.GetType(text);
                }
                catch (Exception)
                {
                }
            }

            if (type == null)
            {
                // The converter call sits outside the try, so an exception thrown while parsing or
                // converting the name reaches the caller.
                string convertedTypeName = new TypeNameConverter(text).Convert();
                try
                {
                    type = Type.GetType(convertedTypeName);
                }
                catch (Exception)
                {
                }
            }

            return type;
        }
    }
}

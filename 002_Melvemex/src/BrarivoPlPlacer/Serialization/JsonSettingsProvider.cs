/*
 * Builds one shared JSON.NET configuration in the static constructor and returns that same
 * instance on every call. Any change a caller makes to it affects all later serialization that
 * uses these settings.
 */
using System.Runtime.Serialization.Formatters;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SerializationBinding;
using Melvemex.CustomSerializationBinding;
namespace BrarivoPlPlacer.Serialization
{
    internal static class JsonSettingsProvider
    {
        private static readonly JsonSerializerSettings settings;
        static JsonSettingsProvider()
        {
            // Auto writes a $type entry only where the runtime type differs from the declared
            // type. Objects adds $id/$ref so shared or cyclic references survive a round trip.
            settings = new JsonSerializerSettings { Formatting = Formatting.None, ContractResolver = new CamelCasePropertyNamesContractResolver(), TypeNameHandling = TypeNameHandling.Auto, TypeNameAssemblyFormat = FormatterAssemblyStyle.Full, PreserveReferencesHandling = PreserveReferencesHandling.Objects, Binder = new CustomSerializationBinder(BindToNameFormat.WithoutAssembly) };
        }

        public static JsonSerializerSettings GetSettings()
        {
            return settings;
        }
    }
}

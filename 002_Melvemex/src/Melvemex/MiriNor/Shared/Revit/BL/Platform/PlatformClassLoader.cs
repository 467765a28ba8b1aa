using System;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;
using System.Runtime.CompilerServices;
using Melvemex.MiriNor.Shared.Base.BL;
using Check = ArgumentGuards.Guard;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    /// <summary>
    /// Loads the implementation class of the supplied type for the running Revit version.
    /// </summary>
    public static class PlatformClassLoader<T> where T : class
    {
        /// <summary>
        /// Holds the loaded implementation assembly for this closed generic type. Each T has its
        /// own field.
        /// </summary>
        private static Assembly _dll = null;


        /// <summary>
        /// This method uses a Revit API Application object to find the implementation class of the supplied type from among
        /// different versions of Revit. Use this method for UIApplication and Document objects.
        /// </summary>
        /// <param name="application">Revit API application object</param>
        /// <returns>Implementation class object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T LoadImplementor(Application application)
        {
            Check.NotNull(application, Global.MSGCHECK1);
            return LoadImplementor(application.VersionNumber);
        }

        /// <summary>
        /// This method uses a Revit API ControlledApplication object to find the implementation class of the supplied
        /// type from among different versions of Revit. Use this method for Application objects.
        /// </summary>
        /// <param name="controlledApplication">Revit API controlled application object</param>
        /// <returns>Implementation class object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T LoadImplementor(ControlledApplication controlledApplication)
        {
            Check.NotNull(controlledApplication, Global.MSGCHECK2);
            return LoadImplementor(controlledApplication.VersionNumber);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T LoadImplementor(string strRevitVersion)
        {
            Check.NotNull(strRevitVersion, Global.MSGCHECK3);
            // The executing assembly is checked only while no external assembly is cached. A type
            // found there is returned without caching anything, so the lookup repeats on every
            // call.
            if (_dll == null)
            {
                Type type = GetClassType(strRevitVersion, typeof(T).Name);
                if (type != null)
                {
                    return Activator.CreateInstance(type) as T;
                }
                // The assembly is loaded once, based on the version from the first call. Later
                // calls reuse it even if they pass a different version.
                _dll = Assembly.LoadFrom(PlatformImplementationHelper.GetPlatformImplementationAssemblyPath(strRevitVersion));
            }
            Type t = typeof(T);
            string strName = GetFullClassName(strRevitVersion, t.Name);
            // Uses case-sensitive lookup and the public parameterless constructor. The result is
            // null if the type is missing or does not derive from T.
            return _dll.CreateInstance(strName, false, BindingFlags.ExactBinding, null, null, null, null) as T;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Type GetClassType(string strRevitVersion, string strClassTypeName)
        {
            Type type = null;
            var strrevitinterf = PlatformImplementationHelper.GetPlatformImplementationInterfaceAssembly();
            // The implementation is looked up in this assembly only when this assembly is not the
            // named interface assembly.
            if (!String.Equals(strrevitinterf, Assembly.GetExecutingAssembly().GetName().Name, StringComparison.OrdinalIgnoreCase))            {
                string strFullCLassName = GetFullClassName(strRevitVersion, strClassTypeName);
                type = Assembly.GetExecutingAssembly().GetType(strFullCLassName);
            }
            return type;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFullClassName(string strRevitVersion, string strClassTypeName)
        {
            // The full name is built as <this namespace>.<platform version>.<T's simple name>.
            return GetNameSpaceOfImplementation(strRevitVersion) + Type.Delimiter + strClassTypeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetNameSpaceOfImplementation(string strRevitVersion)
        {
            string strRevitPlatformVersion = PlatformImplementationHelper.GetPlatformImplementationVersion(strRevitVersion);
            return typeof(PlatformClassLoader<T>).Namespace + Type.Delimiter + strRevitPlatformVersion;
        }
    }
}

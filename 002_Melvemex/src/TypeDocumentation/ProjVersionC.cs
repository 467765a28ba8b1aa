/*
 * Holds parsed descriptions of types and of the assemblies they come from, and renders them as
 * text. A TypeData carries a name, a list of generic arguments that are themselves TypeData, and
 * an optional AssemblyData. Both of its string forms recurse through the generic arguments.
 */
using System;
using System.Linq;

namespace TypeDocumentation
{
    [System.Diagnostics.DebuggerDisplay("AssemblyData: Text = {ToString(),nq}")]
    public class AssemblyData
    {
        public string Name { get; private set; }

        private string culture;
        public string GetCulture()
        {
            return this.culture;
        }
        private void SetCulture(string a)
        {
            this.culture = a;
        }

        public string Version { get; private set; }

        private string publicKeyToken;
        public string GetPublicKeyToken()
        {
            return this.publicKeyToken;
        }
        private void SetPublicKeyToken(string a)
        {
            this.publicKeyToken = a;
        }

        public AssemblyData(string a, string b, string c, string d)
        {
            this.Name = a;
            this.Version = b;
            this.SetCulture(c);
            this.SetPublicKeyToken(d);
        }

        /// <summary>
        /// Fields are tab-separated in the order name, version, culture, public key token, and a
        /// null field appears as empty text.
        /// </summary>
        public override string ToString()
        {
            return this.Name + "\t" + this.Version + "\t" + this.GetCulture() + "\t" + this.GetPublicKeyToken();
        }

    }
    [System.Diagnostics.DebuggerDisplay("TypeData: Text = {ToString(),nq}")]
    public class TypeData
    {
        public string Name { get; private set; }

        private System.Collections.Generic.List<TypeData> genericArguments;
        public System.Collections.Generic.List<TypeData> GetGenericArguments()
        {
            return this.genericArguments;
        }
        private void SetGenericArguments(System.Collections.Generic.List<TypeData> a)
        {
            this.genericArguments = a;
        }

        private AssemblyData assembly;
        public AssemblyData GetAssembly()
        {
            return this.assembly;
        }
        private void SetAssembly(AssemblyData a)
        {
            this.assembly = a;
        }

        /// <summary>
        /// The argument list must not be null, since both string forms call Any on it, while the
        /// assembly may be null.
        /// </summary>
        public TypeData(string a, System.Collections.Generic.List<TypeData> b, AssemblyData c)
        {
            this.Name = a;
            this.SetGenericArguments(b);
            this.SetAssembly(c);
        }

        /// <summary>
        /// Each generic argument gets its own brackets and the whole set gets outer brackets. For
        /// example, name "Dictionary`2" with arguments "String" and "Int32" and no assemblies gives
        /// "Dictionary`2[[String], [Int32]]". An argument's assembly, if any, follows a tab inside
        /// that argument's brackets.
        /// </summary>
        public override string ToString()
        {
            string names = ""; if (this.GetGenericArguments().Any()) { names = "[" + String.Join(", ", this.GetGenericArguments().Select(item => "[" + item.ToString() + "]")) + "]"; }
            string a = this.Name + names;
            if (this.GetAssembly() != null) { a += "\t" + this.GetAssembly().ToString(); }
            return a;
        }

        /// <summary>
        /// Uses the same bracket layout as ToString but leaves out assembly details at every level.
        /// </summary>
        public string ToShortString()
        {
            string names = ""; if (this.GetGenericArguments().Any()) { names = "[" + String.Join(", ", this.GetGenericArguments().Select(item => "[" + item.ToShortString() + "]")) + "]"; }
            string a = this.Name + names;
            return a;
        }

    }
}

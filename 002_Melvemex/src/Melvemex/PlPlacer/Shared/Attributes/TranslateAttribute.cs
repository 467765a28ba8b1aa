/*
 * Attaches an integer language key to a member, so translation lookups can find that member's
 * text.
 */
using Melvemex.PlPlacer.Shared.Enums;
using System;
using System.Runtime.CompilerServices;

namespace Melvemex.PlPlacer.Shared.Attributes
{
    /// <summary>
    /// Translation attribute.
    /// </summary>
    public class TranslateAttribute : Attribute
    {
        /// <summary>
        /// TranslateEnum passes this to Translate, which throws for zero or less.
        /// </summary>
        public int LanguageKey 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}

/*
 * Pairs a Revit family type, which may be null, with the family definition it was looked up from,
 * a link to the entry of the composite fitting that contains it, and the family that the
 * repository finds under the definition's name. FittingFamilySymbolStatus builds these entries
 * while it walks a fitting content tree. All state is fixed in the constructor.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using FamilyRepository = PlPlacer.PlacingRainWaterPipeSystems.ALRaFamilyManaging;
using Autorouter.Runtime;
using Guard = Guarding.Guard;
using Autorouter.Resources;

namespace Autorouter.TLViews.TLRViews
{
    internal class FamilySymbolAndIdentification
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly FamilySymbol _familySymbol;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TLOFamilyDefinition _familyDefinition;

        /// <summary>
        /// Null for the root of a fitting content tree; for a nested fitting, it is the entry of
        /// the composite content that holds it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly FamilySymbolAndIdentification _parent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Family _family;

        public FamilySymbolAndIdentification(FamilySymbol familySymbol, TLOFamilyDefinition familyDefinition, FamilySymbolAndIdentification parent, FamilyRepository familyRepository)
        {
            RuntimeInitializer.EnsureInitialized();
            Guard.ArgumentNotNull(familyRepository, StringTable.Get(225040));
            _familySymbol = familySymbol;
            _familyDefinition = familyDefinition;
            _parent = parent;
            // This must follow the assignment of _familyDefinition, because the name is read
            // through GetFamilyDefinition. The family is looked up even when familySymbol is null,
            // so Family can be set while the type is not.
            _family = familyRepository.FindFamily(GetFamilyDefinition().FamilyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilySymbol GetFamilySymbol()
        {
            return _familySymbol;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TLOFamilyDefinition GetFamilyDefinition()
        {
            return _familyDefinition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilySymbolAndIdentification GetParent()
        {
            return _parent;
        }

        public Family Family
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _family;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TLOFamilyVersionIdentification GetVersionIdentification()
        {
            // The version comes from the definition, not from the Revit family;
            // FittingFamilySymbolStatus checks it against the loaded family to tell whether that
            // family is outdated.
            return GetFamilyDefinition().VersionIdentification;
        }
    }
}

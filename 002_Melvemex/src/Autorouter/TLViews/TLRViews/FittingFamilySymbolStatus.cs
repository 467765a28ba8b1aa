/*
 * Checks whether the Revit families needed by a fitting's content are loaded and current. The
 * constructor walks the content tree, taking the root and then, recursively, every fitting of each
 * composite content. It resolves each definition to the first type of the family the repository
 * finds by name, and keeps the resolved entries in visiting order, each linked to its parent. The
 * status is then computed once: Missing if any type wasn't found, else OutDated if any family is
 * outdated against its definition's version, else UpToDate. The public setters can change it
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using FamilyRepository = PlPlacer.PlacingRainWaterPipeSystems.ALRaFamilyManaging;
using Autorouter.Runtime;
using Guard = Guarding.Guard;
using Autorouter.Resources;

namespace Autorouter.TLViews.TLRViews
{
    internal class FittingFamilySymbolStatus
    {
        private readonly FamilyRepository _familyRepository;
        /// <summary>
        /// Starts as Missing; only UpdateStatus and the public setters change it.
        /// </summary>
        private FittingFamilySymbolStatus.StatusFamilySymbols _status;
        private readonly Melvemex.Autorouting.TL.TLOFittingFamilyContent _fittingFamilyContent;
        /// <summary>
        /// Holds only entries whose type was found, so it can be shorter than the number of
        /// definitions in the tree.
        /// </summary>
        private readonly List<FamilySymbolAndIdentification> _familySymbols;
        /// <summary>
        /// Set when any definition in the tree had no type; once set it stays set, and it keeps the
        /// status Missing.
        /// </summary>
        private bool _hasMissingFamilySymbol;

        public void SetUpToDate()
        {
            _status = FittingFamilySymbolStatus.StatusFamilySymbols.UpToDate;
        }

        public void SetOutDated()
        {
            _status = FittingFamilySymbolStatus.StatusFamilySymbols.OutDated;
        }

        public bool IsOutDated()
        {
            return _status == FittingFamilySymbolStatus.StatusFamilySymbols.OutDated;
        }

        public bool IsUpToDate()
        {
            return _status == FittingFamilySymbolStatus.StatusFamilySymbols.UpToDate;
        }

        public bool IsMissing()
        {
            return _status == FittingFamilySymbolStatus.StatusFamilySymbols.Missing;
        }

        public TLOFittingFamilyContent GetFittingFamilyContent()
        {
            return _fittingFamilyContent;
        }

        public List<FamilySymbolAndIdentification> GetFamilySymbols()
        {
            return _familySymbols;
        }

        public FittingFamilySymbolStatus(TLOFittingFamilyContent fittingFamilyContent, FamilyRepository familyRepository)
        {
            RuntimeInitializer.EnsureInitialized();
            _status = StatusFamilySymbols.Missing;
            _fittingFamilyContent = null;
            _familySymbols = new List<FamilySymbolAndIdentification>();
            Guard.ArgumentNotNull(familyRepository, StringTable.Get(225040));
            _fittingFamilyContent = fittingFamilyContent;
            _familyRepository = familyRepository;
            // Collection must run before UpdateStatus, which reads the filled list and the missing
            // flag. The root has no parent.
            CollectFamilySymbols(_fittingFamilyContent, null);
            UpdateStatus();
        }

        public FamilySymbol GetFirstFamilySymbol()
        {
            FamilySymbol result;
            // If the root's type was missing but a nested fitting's type was found, index 0 holds
            // that nested fitting, so its type is returned instead.
            if (_familySymbols.Count <= 0)
            {
                result = null;
            }
            else
            {
                result = _familySymbols[0].GetFamilySymbol();
            }

            return result;
        }

        public bool ContainsFamily(TLOFamilyDefinition familyDefinition)
        {
            // Matches by family name only, and only among resolved entries, so a definition whose
            // type was missing gives false.
            return _familySymbols.Count > 0 && _familySymbols.Any(delegate(FamilySymbolAndIdentification familySymbolAndIdentification)
            {
                return familySymbolAndIdentification.GetFamilyDefinition().FamilyName == familyDefinition.FamilyName;
            });
        }

        private void CollectFamilySymbols(TLOFittingFamilyContent fittingFamilyContent, FamilySymbolAndIdentification parent)
        {
            TLOFamilyDefinition familyDefinition = fittingFamilyContent.GetFamilyDefinition();
            Guard.ArgumentNotNull(familyDefinition);
            FamilySymbol familySymbol = FindFamilySymbol(familyDefinition);
            // The entry is built even when the type is missing, so fittings nested under a missing
            // composite still get it as their parent.
            FamilySymbolAndIdentification familySymbolAndIdentification = new FamilySymbolAndIdentification(familySymbol, familyDefinition, parent, _familyRepository);
            if (familySymbol != null)
            {
                _familySymbols.Add(familySymbolAndIdentification);
            }
            else
            {
                _hasMissingFamilySymbol = true;
            }

            // A composite's own entry is added before its children, giving pre-order. Example:
            // composite A holding B and C, all found, gives [A, B, C], where B and C have parent
            // A.
            Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent tlocompositeFittingFamilyContent = fittingFamilyContent as Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent;
            if (tlocompositeFittingFamilyContent != null)
            {
                CollectCompositeFamilySymbols(tlocompositeFittingFamilyContent, familySymbolAndIdentification);
            }
        }

        private void CollectCompositeFamilySymbols(Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent compositeFittingFamilyContent, FamilySymbolAndIdentification parent)
        {
            IReadOnlyDictionary<Guid, TLOFittingFamilyContent> fittings = compositeFittingFamilyContent.Fittings;

            // Children are visited in the dictionary's enumeration order; the Guid keys are not
            // used.
            foreach (KeyValuePair<Guid, TLOFittingFamilyContent> keyValuePair in fittings)
            {
                Melvemex.Autorouting.TL.TLOFittingFamilyContent fitting = keyValuePair.Value;
                CollectFamilySymbols(fitting, parent);
            }
        }

        /// <summary>
        /// The first collected family that the repository reports as outdated marks the whole set
        /// OutDated and stops the check. If any family type was not found, the set stays Missing;
        /// otherwise, if none is outdated, the set becomes UpToDate.
        /// </summary>
        private void UpdateStatus()
        {
            if (_hasMissingFamilySymbol)
            {
                return;
            }
            foreach (FamilySymbolAndIdentification familySymbolAndIdentification in _familySymbols)
            {
                FamilySymbol familySymbol = familySymbolAndIdentification.GetFamilySymbol();
                if (familySymbol == null)
                {
                    return;
                }

                TLOFamilyVersionIdentification tlofamilyVersionIdentification = familySymbolAndIdentification.GetVersionIdentification();
                // Passes the Revit family of the loaded type together with the version taken from
                // its definition.
                if (_familyRepository.IsFamilyOutdated(familySymbol.Family, tlofamilyVersionIdentification))
                {
                    SetOutDated();
                    return;
                }
            }

            // Each definition either adds an entry or sets the missing flag, so an empty list
            // never reaches this point.
            SetUpToDate();
        }

        private FamilySymbol FindFamilySymbol(TLOFamilyDefinition familyDefinition)
        {
            FamilySymbol result = null;
            Family family = _familyRepository.FindFamily(familyDefinition.FamilyName);
            if (family != null)
            {
                // Only the first type the repository returns is used. A family that isn't found
                // leaves the result null, and the definition then counts as missing.
                result = _familyRepository.GetFirstFamilySymbol(family);
            }

            return result;
        }

        private enum StatusFamilySymbols
        {
            Missing,
            UpToDate,
            OutDated
        }
    }
}

/*
 * Supplies MEP curve types for a circular flowpath and reuses existing ones only while their
 * stored preferences hash matches the current one. GetOrCreateCurveTypes looks types up through
 * CurveTypeFinder and fingerprints the autorouting preference diameter ranges and flowpath
 * diameters with ComputeHash. It compares that fingerprint with the hash the preferences provider
 * stored on each type. Stale types are renamed so name lookups miss them, CurveTypeCreator builds
 * a new set, and the new hash is written to it. Renames and hash writes each run in the document's
 * shared transaction object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace PlPlacer.CurveTypes
{
    public class CurveTypeProvider : ICurveTypeProvider
    {
        private readonly Document _document;
        private readonly Logging.IPlacerLogger _logger;
        private readonly IComputedAutoroutingPreferencesProvider _preferencesProvider;
        private readonly String _contentPath;
        /// <summary>
        /// Rejects a null document, logger or preferences provider and an empty content path, which
        /// is later passed to CurveTypeCreator.
        /// </summary>
        public CurveTypeProvider(Autodesk.Revit.DB.Document doc, Logging.IPlacerLogger logger, IComputedAutoroutingPreferencesProvider preferencesProvider, String contentPath)
        {
            if (doc == null) { throw new ArgumentNullException("doc"); }
            if (logger == null) { throw new ArgumentNullException("logger"); }
            if (preferencesProvider == null) { throw new ArgumentNullException("computedAutoroutingPrefencesProvider"); }
            Common.Helpers.EnsureNotNullOrEmpty(contentPath);
            _document = doc;
            _logger = logger;
            _preferencesProvider = preferencesProvider;
            _contentPath = contentPath;
        }

        /// <summary>
        /// Returns the found types when every one carries the current hash; otherwise renames the
        /// stale types out of the way and creates a fresh set.
        /// </summary>
        public List<MEPCurveType> GetOrCreateCurveTypes(DTOCircularFlowpath flowpath, TLOAutoroutingPreferences preferences, String curveLayerName, IList<DTOCircularFlowpath> circularFlowpaths)
        {
            var curveTypes = CurveTypeFinder.FindCurveTypes(_document, flowpath, curveLayerName);
            var preferenceKeys = new List<String>();
            if (preferences != null && preferences.Preferences.Count != 0)
            {
                var serializer = new JavaScriptSerializer();
                // Each rule contributes the serialized result of MinDiameter + MaxDiameter, and
                // the flowpath diameters and descriptions are added next. Sorting makes the key
                // list, and so the hash, independent of rule and flowpath order.
                preferenceKeys = preferences.Preferences.Select(tloAutoroutingPreferenceRule => serializer.Serialize(tloAutoroutingPreferenceRule.PreferenceRuleConditions.MinDiameter + tloAutoroutingPreferenceRule.PreferenceRuleConditions.MaxDiameter)).ToList();
                foreach (var circularFlowpath in circularFlowpaths)
                {
                    preferenceKeys.Add(circularFlowpath.Diameter1.ToString(Common.Helpers.GetFormatProvider()));
                    preferenceKeys.Add(circularFlowpath.Diameter1Description);
                }
                preferenceKeys.Sort();
            }
            // Without preference rules the list stays empty and circularFlowpaths are ignored, so
            // all such calls share the hash of the serialized empty list.
            String serialized = new JavaScriptSerializer().Serialize(preferenceKeys);
            String hash = ComputeHash(serialized);
            Boolean changed = false;
            var transaction = Melvemex.MiriNor.Shared.Revit.BL.Platform.DaltavoTransaction.GetTransaction(_document);
            foreach (MEPCurveType mt in curveTypes)
            {
                if (!_preferencesProvider.GetPreferencesHash(mt).Equals(hash))
                {
                    changed = true;
                    try
                    {
                        transaction.Start("Changing names of curve types.");
                        // Appending '#' and a new GUID makes the name differ from the one
                        // FindCurveTypes builds, so the stale type is no longer found by later
                        // lookups.
                        mt.Name = mt.Name + "#" + Guid.NewGuid();
                        transaction.Commit();
                        // Every stale type is renamed; the list is then emptied by the clear below.
                        continue;
                    }
                    catch (Exception)
                    {
                        transaction.RollBack();
                        throw new InvalidOperationException("Cannot change the curve types because the Revit backup file is not deleted. Please go through every package that you are using on this vBID and delete its backup file under the tab 'Education'.");
                    }
                }
            }
            if (changed)
            {
                // A single stale type discards the whole list, including types whose hash matched,
                // so a complete new set is created.
                curveTypes.Clear();
            }
            if (curveTypes.Count != 0)
            {
                return curveTypes;
            }
            var module = flowpath.Module;
            var productLineName = flowpath.ProductlineName;
            var type = flowpath.Type;
            var creator = new CurveTypeCreator(_document, _logger);
            // Reached when nothing was found or everything was discarded. The new types get the
            // current hash in one transaction, so the next call with the same preferences reuses
            // them.
            curveTypes.AddRange(creator.CreateCurveTypes(module, productLineName, type, _contentPath, circularFlowpaths));
            try
            {
                transaction.Start("Changing curve types.");
                foreach (MEPCurveType mt in curveTypes)
                {
                    _preferencesProvider.SetPreferencesHash(mt, hash);
                }
                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.RollBack();
                throw new InvalidOperationException("Cannot change the curve types because the Revit backup file is not deleted. Please go through every package that you are using on this vBID and delete its backup file under the tab 'Education'.");
            }
            return curveTypes;
        }

        /// <summary>
        /// Takes the MD5 of the text's ASCII bytes and appends each of the 16 hash bytes in the
        /// HashFormat.Hex format. The result is only compared for equality with stored hashes.
        /// </summary>
        private String ComputeHash(String text)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = Encoding.ASCII.GetBytes(text);
                var hash = md5.ComputeHash(bytes);
                var sb = new StringBuilder();
                foreach (var b in hash)
                {
                    sb.Append(b.ToString(HashFormat.Hex));
                }
                return sb.ToString();
            }
        }
    }
}

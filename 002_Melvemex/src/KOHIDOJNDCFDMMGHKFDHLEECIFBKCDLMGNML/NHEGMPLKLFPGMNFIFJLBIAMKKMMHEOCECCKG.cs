using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using SCAnalyticsManagerSystem;
using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;
using ALNativeApi.HBOPHODGLDEEEKGIDBNIOBGLFNAECJKHPGNO;
using ALNativeApi.KCMGNNLKLIFNIBJGIJNJNLIJCANDBPECKDEP;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>
    /// Builds and holds a one-to-one map from element ids in the source document to element ids in
    /// the target, filled by matching and by explicit registration.
    /// </summary>
    public class NHEGMPLKLFPGMNFIFJLBIAMKKMMHEOCECCKG
    {
        private KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB mappingContext;
        private Dictionary<ElementId, ElementId> elementIdMap;

        private KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB GetContext()
        {
            return mappingContext;
        }

        private void SetContext(KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB context)
        {
            mappingContext = context;
        }

        protected Document HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH()
        {
            return GetContext().HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH();
        }

        protected Document JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ()
        {
            return GetContext().JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ();
        }

        protected FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO()
        {
            return GetContext().CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO();
        }

        protected FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL()
        {
            return GetContext().IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL();
        }

        public NHEGMPLKLFPGMNFIFJLBIAMKKMMHEOCECCKG(KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB context)
        {
            elementIdMap = new Dictionary<ElementId, ElementId>();
            SetContext(context);
            return;
        }

        /// <summary>
        /// Order matters: base elements go in first, then styles, levels and views, and any id one
        /// step adds a later step may not add again without an exception.
        /// </summary>
        public void IJIAOHKMKFKMCNKIGHMHGOKBFPJJEHHCGJLO()
        {
            MapBaseElements();
            MapGraphicsStyles();
            MapLevels();
            MapViews();
            return;
        }

        private void MapBaseElements()
        {
            elementIdMap.Add(
                CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ().LPCEIDEJILDNBFIJOOMDICOPBGOINILFGMEA().Id,
                IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ().LPCEIDEJILDNBFIJOOMDICOPBGOINILFGMEA().Id);

            // Dictionary.Add throws on a duplicate key, so each mapping step must add only ids not
            // already present; the shared id added above makes the first later collision fatal.
            if (CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() is DOFAFDOFKDAICLMHLMEBMBMBGCCFHBDPCCMI &&
                IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() is DOFAFDOFKDAICLMHLMEBMBMBGCCFHBDPCCMI)
            {
                // Only reached when both sides are the same kind; mixed kinds get no extra pairs
                // beyond the shared one above.
                elementIdMap.Add(
                    (CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as DOFAFDOFKDAICLMHLMEBMBMBGCCFHBDPCCMI).PPANKBFGMCCHEGDPGCMADFLGOIOIPLHPKMBK().Id,
                    (IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as DOFAFDOFKDAICLMHLMEBMBMBGCCFHBDPCCMI).PPANKBFGMCCHEGDPGCMADFLGOIOIPLHPKMBK().Id);
                return;
            }
            if (CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() is ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC &&
                IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() is ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC)
            {
                elementIdMap.Add(
                    (CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC).FBIPPMMJACGMEEHJBICBIGHLBDINNIKGPEOB().Id,
                    (IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC).FBIPPMMJACGMEEHJBICBIGHLBDINNIKGPEOB().Id);

                elementIdMap.Add(
                    (CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC).BDDJDCEHBCNFLBENIBGNFGMBKKLENLNFDAGE().Id,
                    (IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC).BDDJDCEHBCNFLBENIBGNFGMBKKLENLNFDAGE().Id);

                elementIdMap.Add(
                    (CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC).LPAANLLOGHMIPMBOKHGDHKHGAOOEAMHBBOFO().Id,
                    (IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL().ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ() as ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC).LPAANLLOGHMIPMBOKHGDHKHGAOOEAMHBBOFO().Id);
            }
        }

        private void MapGraphicsStyles()
        {
            // Only styles of the owning family's category are considered, so subcategory styles of
            // other categories stay unmapped.
            Category categorySource = HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH().OwnerFamily.FamilyCategory;
            Category categoryDestination = JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().OwnerFamily.FamilyCategory;
            List<GraphicsStyle> graphicsStylesSource = HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<GraphicsStyle>().Where(item => item.GraphicsStyleCategory == categorySource).ToList();
            List<GraphicsStyle> graphicsStylesDestination = JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<GraphicsStyle>().Where(item => item.GraphicsStyleCategory == categoryDestination).ToList();

            foreach (GraphicsStyle graphicsStyleSource in graphicsStylesSource)
            {
                GraphicsStyle graphicsStyleDestination = null;

                // SingleOrDefault throws when two target styles share the same style type; that
                // exception is swallowed so an ambiguous style is simply left unmapped.
                try
                {
                    graphicsStyleDestination = graphicsStylesDestination.SingleOrDefault(item => item.GraphicsStyleType == graphicsStyleSource.GraphicsStyleType);
                }
                catch
                {
                }

                if (graphicsStyleDestination != null)
                {
                    elementIdMap.Add(graphicsStyleSource.Id, graphicsStyleDestination.Id);
                }
            }
        }

        private void MapLevels()
        {
            IEnumerable<Level> levelsSource = HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<Level>();
            IEnumerable<Level> levelsDestination = JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<Level>();
            // With exactly one level on each side they are paired even when their names differ;
            // otherwise pairing needs an exact, case-sensitive name match.
            if (levelsSource.Count() == 1 && levelsDestination.Count() == 1)
            {
                elementIdMap.Add(levelsSource.Single().Id, levelsDestination.Single().Id);
            }
            else
            {
                foreach (Level levelSource in levelsSource)
                {
                    Level levelDestination = null;

                    // Two target levels with the same name make SingleOrDefault throw; the catch
                    // turns that into "no match" rather than picking one.
                    try
                    {
                        levelDestination = levelsDestination.SingleOrDefault(item => item.Name.Equals(levelSource.Name, StringComparison.Ordinal));
                    }
                    catch
                    {
                    }

                    if (levelDestination != null)
                    {
                        elementIdMap.Add(levelSource.Id, levelDestination.Id);
                    }
                }
            }
        }

        private void MapViews()
        {
            List<View> viewsPlanSource = HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<View>().Where(item => item.ViewType == ViewType.FloorPlan).ToList();
            List<View> viewsPlanDestination = JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<View>().Where(item => item.ViewType == ViewType.FloorPlan).ToList();
            // Same rule as levels: a lone floor plan on each side pairs regardless of name, else
            // names must match ordinally and uniquely.
            if (viewsPlanSource.Count == 1 && viewsPlanDestination.Count == 1)
            {
                elementIdMap.Add(viewsPlanSource[0].Id, viewsPlanDestination[0].Id);
            }
            else
            {
                foreach (View viewSource in viewsPlanSource)
                {
                    View viewDestination = null;

                    try
                    {
                        viewDestination = viewsPlanDestination.SingleOrDefault(item => item.Name.Equals(viewSource.Name, StringComparison.Ordinal));
                    }
                    catch
                    {
                    }

                    if (viewDestination != null)
                    {
                        elementIdMap.Add(viewSource.Id, viewDestination.Id);
                    }
                }
            }

            viewsPlanSource = HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<View>().Where(item => item.ViewType == ViewType.CeilingPlan).ToList();
            viewsPlanDestination = JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<View>().Where(item => item.ViewType == ViewType.CeilingPlan).ToList();
            // Ceiling plans and 3D views are paired only when each document has exactly one; there
            // is no name-based fallback for them.
            if (viewsPlanSource.Count == 1 && viewsPlanDestination.Count == 1)
            {
                elementIdMap.Add(viewsPlanSource[0].Id, viewsPlanDestination[0].Id);
            }

            viewsPlanSource = HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<View>().Where(item => item.ViewType == ViewType.ThreeD).ToList();
            viewsPlanDestination = JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<View>().Where(item => item.ViewType == ViewType.ThreeD).ToList();
            if (viewsPlanSource.Count == 1 && viewsPlanDestination.Count == 1)
            {
                elementIdMap.Add(viewsPlanSource[0].Id, viewsPlanDestination[0].Id);
            }
        }

        /// <summary>
        /// Registers a pair found elsewhere. Registering the same source again is allowed only with
        /// the same target, which the True check asserts; a conflicting target is never written
        /// over.
        /// </summary>
        public void IONDIDBIAEPBJCOJHDOHBBFCMGIGJHMHGNHF(ElementId sourceId, ElementId destinationId)
        {
            if (elementIdMap.ContainsKey(sourceId))
            {
                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(elementIdMap[sourceId] == destinationId);
            }
            else
            {
                elementIdMap.Add(sourceId, destinationId);
            }
            return;
        }

        /// <summary>
        /// Returns null for a null or unmapped source id, and InvalidElementId for
        /// InvalidElementId, so an absent link stays absent in the target instead of turning into
        /// "unknown".
        /// </summary>
        public ElementId DHAGCFJOOGHLKJDKGIDKJKBAAOCPCGPNOFED(ElementId sourceId)
        {
            ElementId destinationId = null;
            // The null check must come before the comparison with InvalidElementId so a null id
            // never reaches the dictionary, which throws on null keys.
            if (sourceId != null)
            {
                if (sourceId != ElementId.InvalidElementId)
                {
                    if (elementIdMap.ContainsKey(sourceId))
                    {
                        destinationId = elementIdMap[sourceId];
                    }
                }
                else
                {
                    destinationId = ElementId.InvalidElementId;
                }
            }
            return destinationId;
        }

        /// <summary>The copy's id, or the invalid id when the source id has none (the copier base's MapId).</summary>
        public ElementId MapId(ElementId sourceId) => DHAGCFJOOGHLKJDKGIDKJKBAAOCPCGPNOFED(sourceId) ?? ElementId.InvalidElementId;

        /// <summary>
        /// Returns null when the element is null or has no mapped target id; the target element is
        /// always looked up in the target document, never the source one.
        /// </summary>

        public Element GMKEDANDNOFLGBCDJALECIECHFOKOGKPMOFH(Element sourceElement)
        {
            Element destinationElement = null;
            if (sourceElement != null)
            {
                ElementId destinationId = DHAGCFJOOGHLKJDKGIDKJKBAAOCPCGPNOFED(sourceElement.Id);
                // Target ids the call rejects, including the null returned for an unmapped source,
                // are not passed to GetElement, so an unmapped element yields null.
                if (!ElementIdExtensions.IsNullOrInvalid(destinationId))
                {
                    destinationElement = JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().GetElement(destinationId);
                }
            }
            return destinationElement;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace PlPlacer.ReferencePlanes
{
    /// <summary>
    /// Manager class to read the reference setup of a family document
    /// (level, reference plane, dimensions and extrusion)
    /// </summary>
    public class FamilyReferenceManager
    {
        /// <summary>
        /// Set once in the constructor; every lookup and reference resolution runs against this
        /// document.
        /// </summary>
        private Document _document;

        /// <summary>
        /// Null until the first GetConfig call, and stays null while the hosting behaviour cannot
        /// be read, so each call then tries again.
        /// </summary>
        private ReferencePlaneConfig _config;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="revitDocument">Revit Document to work in</param>
        public FamilyReferenceManager(Document revitDocument)
        {
            _document = revitDocument;
        }

        /// <summary>
        /// Get the FamilyHostingBehavior from the provided Revit's Family
        /// </summary>
        /// <param name="revitFamily">Revit's Family instance</param>
        /// <returns>FamilyHostingBehavior, or null when not available</returns>
        private FamilyHostingBehavior? GetHostingBehavior(Family revitFamily)
        {
            // Stays null when the parameter is missing or not stored as an integer, which tells
            // "unknown" apart from FamilyHostingBehavior.None.
            FamilyHostingBehavior? result = null;
            Parameter parameter = revitFamily.get_Parameter(BuiltInParameter.FAMILY_HOSTING_BEHAVIOR);
            if ((object)parameter != null && parameter.StorageType == StorageType.Integer)
            {
                // The stored integer is cast straight to the enum, so a value outside the enum's
                // members still passes through.
                result = (FamilyHostingBehavior)parameter.AsInteger();
            }
            return result;
        }

        /// <summary>
        /// Reference setup of the family, read on first use
        /// </summary>
        public ReferencePlaneConfig GetConfig()
        {
            if (_config == null)
            {
                // Built once and cached; later changes to the document are not seen by this
                // manager.
                _config = CreateConfig();
            }
            return _config;
        }

        /// <summary>
        /// Read the reference setup as per the hosting behaviour of the family
        /// </summary>
        /// <returns>Config of the family, or null when the hosting behaviour is unknown</returns>
        private ReferencePlaneConfig CreateConfig()
        {
            ReferencePlaneConfig result = null;
            // Each list is ordered by element id so that "first" picks the lowest id, the same
            // element on every run.
            List<Level> list = ALDLXMLSystem.ALR.CollectorHelper.GetElements<Level>(_document).OrderBy((Level item) => item.Id.IntegerValue).ToList();
            List<GenericForm> list2 = ALDLXMLSystem.ALR.CollectorHelper.GetElements<GenericForm>(_document).OrderBy((GenericForm item) => item.Id.IntegerValue).ToList();
            // Only planes whose normal is within 0.001 of the Z axis count, i.e. horizontal
            // planes.
            List<ReferencePlane> list3 = (from item in ALDLXMLSystem.ALR.CollectorHelper.GetElements<ReferencePlane>(_document)
                                          where item.Normal.IsAlmostEqualTo(XYZ.BasisZ, 0.001)
                                          orderby item.Id.IntegerValue
                                          select item).ToList();
            List<Dimension> list4 = ALDLXMLSystem.ALR.CollectorHelper.GetElements<Dimension>(_document).OrderBy((Dimension item) => item.Id.IntegerValue).ToList();
            FamilyHostingBehavior? behavior = GetHostingBehavior(_document.OwnerFamily);
            if (behavior.HasValue)
            {
                if (behavior.Value == FamilyHostingBehavior.None)
                {
                    Level level = list.FirstOrDefault();
                    ReferencePlane referencePlane = list3.FirstOrDefault();
                    Dimension dimension = list4.FirstOrDefault();
                    // The dimension must reference exactly the level then the plane, in that
                    // order; a reversed order is rejected.
                    List<Element> list6 = dimension.References.Cast<Reference>().Select(GetSingleDimensionElement).ToList();
                    if (list6.Count == 2 && list6[0].Id == level.Id && list6[1].Id == referencePlane.Id)
                    {
                        SingleLevelReferencePlaneConfig singleConfig = new SingleLevelReferencePlaneConfig();
                        singleConfig.SetReferencePlane(referencePlane);
                        singleConfig.Level = level;
                        singleConfig.SetDimension(dimension);
                        result = singleConfig;
                    }
                    else
                    {
                        // Thrown when the first dimension does not tie the first level to the
                        // first plane.
                        throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249136));
                    }
                }
                else
                {
                    Level level2 = list.FirstOrDefault();
                    // Only a face-hosted family takes its first generic form as the extrusion; for
                    // other hosted behaviours it is null.
                    Extrusion extrusion = ((behavior.Value == FamilyHostingBehavior.Face) ? (list2.FirstOrDefault() as Extrusion) : null);
                    ReferencePlane referencePlane2 = list3.FirstOrDefault();
                    Dimension dimension2 = list4.FirstOrDefault();
                    // Skips the first dimension, so with dimensions ids 10, 12 and 15 the plane
                    // dimension is 10 and the level dimension is 12.
                    Dimension dimension3 = list4.GetRange(1, list4.Count - 1).FirstOrDefault();
                    List<Element> list7 = dimension2.References.Cast<Reference>().Select(GetPlaneDimensionElement).ToList();
                    List<Element> list8 = dimension3.References.Cast<Reference>().Select(GetLevelDimensionElement).ToList();
                    // Plane dimension must run plane to extrusion, level dimension level to
                    // extrusion, each with two references in that order.
                    if ((object)extrusion != null && list7.Count == 2 && list7[0].Id == referencePlane2.Id && list7[1].Id == extrusion.Id && list8.Count == 2 && list8[0].Id == level2.Id && list8[1].Id == extrusion.Id)
                    {
                        MultiLevelReferencePlaneConfig multiConfig = new MultiLevelReferencePlaneConfig();
                        multiConfig.SetReferencePlane(referencePlane2);
                        multiConfig.Level = level2;
                        multiConfig.SetExtrusion(extrusion);
                        multiConfig.SetLevelDimension(dimension3);
                        multiConfig.SetPlaneDimension(dimension2);
                        result = multiConfig;
                    }
                    else
                    {
                        throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249136));
                    }
                }
            }
            // Null when the hosting behaviour could not be read.
            return result;
        }

        /// <summary>
        /// To know if checked element is part of the reference setup
        /// </summary>
        /// <param name="elementToTest">Checker Element</param>
        /// <returns>true, when part of the setup</returns>
        public bool IsConfigElement(Element elementToTest)
        {
            if ((object)elementToTest != null && GetConfig() != null)
            {
                // Plane and level count for both kinds of config.
                if (!elementToTest.Id.Equals(GetConfig().GetReferencePlane().Id) && !elementToTest.Id.Equals(GetConfig().Level.Id))
                {
                    if (!(GetConfig() is SingleLevelReferencePlaneConfig) || !elementToTest.Id.Equals((GetConfig() as SingleLevelReferencePlaneConfig).GetDimension().Id))
                    {
                        // Extrusion and both dimensions only belong to a hosted-family config.
                        return GetConfig() is MultiLevelReferencePlaneConfig && (elementToTest.Id.Equals((GetConfig() as MultiLevelReferencePlaneConfig).GetExtrusion().Id) || elementToTest.Id.Equals((GetConfig() as MultiLevelReferencePlaneConfig).GetLevelDimension().Id) || elementToTest.Id.Equals((GetConfig() as MultiLevelReferencePlaneConfig).GetPlaneDimension().Id));
                    }
                }
                return true;
            }
            // A null element is never part of the setup.
            return false;
        }

        /// <summary>
        /// obtain the element of the reference
        /// </summary>
        /// <param name="testReference">reference to test</param>
        /// <returns>Element of the reference</returns>
        private Element GetSingleDimensionElement(Reference testReference)
        {
            return _document.GetElement(testReference);
        }

        /// <summary>
        /// obtain the element of the reference
        /// </summary>
        /// <param name="testReference">reference to test</param>
        /// <returns>Element of the reference</returns>
        private Element GetPlaneDimensionElement(Reference testReference)
        {
            // Same lookup as the others; kept separate per dimension kind used in CreateConfig.
            return _document.GetElement(testReference);
        }

        /// <summary>
        /// obtain the element of the reference
        /// </summary>
        /// <param name="testReference">reference to test</param>
        /// <returns>Element of the reference</returns>
        private Element GetLevelDimensionElement(Reference testReference)
        {
            return _document.GetElement(testReference);
        }
    }
}

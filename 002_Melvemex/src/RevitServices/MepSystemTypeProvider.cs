using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;

using PlacementErrors;
using PlacerContracts;

using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.TransferLayer;

namespace RevitServices
{
    public class MepSystemTypeProvider : IMepSystemTypeProvider
    {
        private readonly Document document;

        public MepSystemTypeProvider(Document doc)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            document = doc;
        }
        
        public List<DTOSystemType> GetSystemTypes(ModuleEnum moduleEnum)
        {
            // A missing document or an undefined enum value returns null rather than throwing.
            if (document == null || !Enum.IsDefined(typeof(ModuleEnum), moduleEnum))
            {
                return null; 
            }
            // A collector is filtered in place, so this one serves only the single OfClass query
            // chosen below.
            FilteredElementCollector factionCollector = new FilteredElementCollector(document);
            List<MEPSystemType> mepSystemTypeList = null;
            switch (moduleEnum)
            {
                case ModuleEnum.Piping:
                case ModuleEnum.Sewage:
                    // Sewage reads piping system types too; SortPipingSystemTypes only reorders
                    // them and never drops any.
                    mepSystemTypeList = SortPipingSystemTypes(moduleEnum, factionCollector.OfClass(typeof(PipingSystemType)).OfType<PipingSystemType>().ToList());
                    break;
                case ModuleEnum.Ventilation:
                    mepSystemTypeList = factionCollector.OfClass(typeof(MechanicalSystemType)).OfType<MEPSystemType>().ToList();
                    break;
                default:
                    // Any other defined module lists every MEP system type, piping and mechanical
                    // together.
                    mepSystemTypeList = factionCollector.OfClass(typeof(MEPSystemType)).OfType<MEPSystemType>().ToList();
                    break;
            }
            List<DTOSystemType> dtoSystemTypeList = mepSystemTypeList.Select(systemType => new DTOSystemType { Name = systemType.Name.ToString() }).ToList();
            // An empty list is treated as an error for the module instead of being returned.
            if (dtoSystemTypeList.Count == 0)
            {
                throw new PlacementErrorException(1347420194, moduleEnum.ToString());
            }
            return dtoSystemTypeList;
        }
        private List<MEPSystemType> SortPipingSystemTypes(ModuleEnum moduleEnum, List<PipingSystemType> pipingSystemTypeList)
        {
            List<MEPSystemType> sanitaryPipingList = new List<MEPSystemType>();
            List<MEPSystemType> usualPipingList = new List<MEPSystemType>();
            foreach (PipingSystemType pipingSystemType in pipingSystemTypeList)
            {
                bool isSanitary = pipingSystemType.SystemClassification == MEPSystemClassification.Sanitary || pipingSystemType.SystemClassification == MEPSystemClassification.Vent;
                
                // Despite its name, sanitaryPipingList collects whichever types fit the module:
                // Sanitary or Vent for Sewage, and all other classifications for Piping.
                if (moduleEnum == ModuleEnum.Sewage && isSanitary || ModuleEnum.Piping == moduleEnum && !isSanitary)
                {
                    sanitaryPipingList.Add(pipingSystemType);
                    continue;
                }
                usualPipingList.Add(pipingSystemType);
            }
            // Matching types come first and the rest follow, each group keeping collector order.
            // For example, with Sewage and types [Domestic, Sanitary, Vent], the result is
            // [Sanitary, Vent, Domestic].
            return sanitaryPipingList.Concat(usualPipingList).ToList();
        }
    }
}

// Stand-in for the vendor layer libraries (AL*/SC* layers: geometry, language, exchange, XML, model, user
// management, analytics, logging; not served, outside code that can't be had). The project's files import these
// namespaces; the types they use are added here only when a caller uses them.
namespace AL.LanguageSystem.Library.LanguageCodeAccess.LanguageLoader
{
}

namespace ALBLComparerSystem
{
}

namespace ALBLLogManager
{
}

namespace ALBLLogManager.InternalAnalyticsSystem
{
}

namespace ALDLExchangeSystem
{
}

namespace ALDLXMLSystem
{
}

namespace ALDLXMLSystem.ALR
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;

    /// <summary>Messages of one document (the copier base only carries them).</summary>
    public class MessageHelper
    {
    }

    public static class CollectorHelper
    {
        public static IEnumerable<T> GetElements<T>(Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();
        }
    }

    public static class ALElementId
    {
        public static bool IsInvalid(ElementId id)
        {
            return id == null || id == ElementId.InvalidElementId;
        }
    }

    public static class ParameterHelper
    {
        public static BuiltInParameterGroup GetGroup(Parameter parameter)
        {
            return parameter.Definition.ParameterGroup;
        }
    }
}

namespace ALDLXMLSystem.GeneratorSystem
{
}

namespace ALGeometrySystem
{
}

namespace ALGeometrySystem.ALBLSupport
{
}

namespace ALGeometrySystem.ALGeometry
{
}

namespace ALGeometrySystem.ALGeometryInstances
{
}

namespace ALGeometrySystem.ALGeometryLocation.WorkingPlane
{
}

namespace ALLanguageSystem
{
}

namespace ALTL
{
}

namespace ALTL.LinearAlgebra.Normalizations
{
}

namespace ALTLGenericDTOSystem
{
}

namespace SCAnalyticsManagerSystem
{
}

namespace SCBLFolderSystem
{
}

namespace SCBLModelSystem.ModelEntitiesSupport
{
}

namespace SCBLModelSystem.ModelEntitiesSupport.ModelMatrix
{
}

namespace SCBLModelSystem.ModelEntitiesSupport.ModelReferences.ModelPointPairs
{
}

namespace SCBLModelSystem.ModelEntitiesSupport.Storage
{
}

namespace SCTLUserManagementSystem
{
}

namespace SCUL.SystemComponent.Analytics
{
}

namespace SCULGeneral.Cast
{
}

namespace SCULGeneral.Filter
{
}

namespace SCULGeneral.SystemComponent.Base
{
}


namespace IALPomkSet.reader.service
{
}

namespace IALPomkSet.servant
{
}

// Plain stand-in for the Revit API (Revit can't be had here): the built-in parameter, parameter
// group and category enumerations, with only the values the add-in uses. Values are distinct
// negative numbers; INVALID is -1.
namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter
    {
        INVALID = -1,
        CLIENT_NAME = -1000001,
        CURVE_ELEM_LENGTH,
        ELEM_PARTITION_PARAM,
        ELEM_REFERENCE_NAME,
        EXTRUSION_START_PARAM,
        FAMILY_CONTENT_PART_TYPE,
        FAMILY_ELEM_VISIBILITY_TYPE,
        FAMILY_HOSTING_BEHAVIOR,
        INSTANCE_SCHEDULE_ONLY_LEVEL_PARAM,
        PART_FAMILY_NAME_PARAM,
        PROJECT_BUILDING_NAME,
        PROJECT_NAME,
        PROJECT_NUMBER,
        RBS_CALCULATED_SIZE,
        RBS_PIPE_DIAMETER_PARAM,
        RBS_PIPING_SYSTEM_TYPE_PARAM,
        ROOM_UPPER_OFFSET,
        ELEM_TYPE_PARAM = -1002050
    }

    public enum BuiltInParameterGroup
    {
        INVALID = -1
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_CLines = -2000001,
        OST_Ceilings,
        OST_Floors,
        OST_Lines,
        OST_PipeCurves,
        OST_PipeFitting,
        OST_RvtLinks,
        OST_Views,
        OST_Walls,
        OST_Doors,
        OST_StructuralFraming,
        OST_DuctTerminal,
        OST_StructuralColumns
    }
}

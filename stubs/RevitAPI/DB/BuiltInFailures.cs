// Plain stand-in for the Revit API (Revit can't be had here): the ids of the built-in failures the
// add-in looks for. Each id is a fixed GUID of its own, so ids compare equal only to themselves.
using System;

namespace Autodesk.Revit.DB
{
    public static class BuiltInFailures
    {
        public static class CopyPasteFailures
        {
            public static FailureDefinitionId ElementRenamedOnPaste { get; } =
                new FailureDefinitionId(new Guid("00000000-0000-0000-0001-000000000001"));
        }

        public static class FamilyFailures
        {
            public static FailureDefinitionId CustomFittingCreated { get; } =
                new FailureDefinitionId(new Guid("00000000-0000-0000-0002-000000000001"));
        }

        public static class OverlapFailures
        {
            public static FailureDefinitionId DuplicateInstances { get; } =
                new FailureDefinitionId(new Guid("00000000-0000-0000-0003-000000000001"));
        }
    }
}

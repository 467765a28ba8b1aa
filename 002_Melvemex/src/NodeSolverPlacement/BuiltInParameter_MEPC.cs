namespace NodeSolverPlacement
{
    /// <summary>
    /// Ids of the conceptual clockwise-angle coupling: the MEP schema of its family definition and
    /// the instance parameter that takes the angle. The original ids are not in the tree; these are visible
    /// placeholders (a number, zeros elsewhere), not look-alike values.
    /// </summary>
    public static class BuiltInParameter_MEPC
    {
        public const string FITTING_COUPLING_CONCEPTUAL_FITTING_CLOCKWISE_ANGLE_PARAM_GUID = "00000001-0000-0000-0000-000000000000";

        public const string FITTING_COUPLING_CONCEPTUAL_FITTING_CLOCKWISE_ANGLE_INST_PARAM_GUID = "00000002-0000-0000-0000-000000000000";
    }
}

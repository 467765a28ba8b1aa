namespace AIPJDCHBLGCAHNPPHFBPPKJIAEKHIKBFPJCI
{
    /// <summary>
    /// Ids of the conceptual clockwise-angle coupling: the MEP schema of its family definition and
    /// the instance parameter that takes the angle. The original ids are not in the tree; these are
    /// fixed placeholders that content built for this add-in carries.
    /// </summary>
    public static class BuiltInParameter_MEPC
    {
        public const string FITTING_COUPLING_CONCEPTUAL_FITTING_CLOCKWISE_ANGLE_PARAM_GUID = "b362f7c4-8d00-43e8-874a-ac9e546315c1";

        public const string FITTING_COUPLING_CONCEPTUAL_FITTING_CLOCKWISE_ANGLE_INST_PARAM_GUID = "95838b60-d6a3-436a-b086-4a87c38a6bde";
    }
}

/*
 * Enums used by the node solver transfer layer: an access outcome, article categories, selectable
 * properties and node shapes. The property and node enums put Unknown at -1, so their default
 * value 0 is a real member (Type, Liniar), not Unknown.
 */
namespace Melvemex.NodeSolver.TransferLayer.Enums
{
    public enum NodeSolverAccessFlagEnum
    {
        OK = 0,
        ExpiredSubscription = 1,
        UsedForWrongApp = 2,
        IsLocked = 3
    }

    /// <summary>
    /// Names match ArticleCategoryEnum in the shared enums, but numbers diverge from FLANGE on: 8
    /// is FLANGE here and ENDPIECE_TAP there, so casting by number mislabels members.
    /// </summary>
    public enum NodeSolverArticleCategory
    {
        None = 0,
        DM_ARTICLE_BEND = 1,
        DM_ARTICLE_BRACKET = 2,
        DM_ARTICLE_CONNECTIONPIECE = 3,
        DM_ARTICLE_COUPLING = 4,
        DM_ARTICLE_COUPLING_GROOVE = 5,
        DM_ARTICLE_ENDPIECE_COVER = 6,
        DM_ARTICLE_ENDPIECE_FLANGE = 7,
        DM_ARTICLE_FLANGE = 8,
        DM_ARTICLE_FLOWPATH = 9,
        DM_ARTICLE_PIPEEQUIPMENT_ACCESS = 10,
        DM_ARTICLE_PIPEEQUIPMENT_COMPENSATOR = 11,
        DM_ARTICLE_REDUCER = 12,
        DM_ARTICLE_SADDLE = 13,
        DM_ARTICLE_TEE = 14,
        DM_ARTICLE_DTEE = 15
    }

    public enum NodeSolverSelectableProperty
    {
        Unknown = -1,
        Type = 0,
        Diameter = 1,
        DiameterIn = 2,
        DiameterOut = 3,
        DiameterBranch = 4,
        PressureStage = 5,
        DiameterSecondaryBranch = 6
    }

    public enum NodeTypeEnum
    {
        Unknown = -1,
        Liniar = 0,
        Bend = 1,
        Tee = 2,
        DoubleTee = 3
    }
}

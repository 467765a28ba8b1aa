/*
 * Shared enums for article categories, modules, platforms and selectable properties. Most members
 * of ArticleCategoryEnum and SelectableProperty carry a Translate attribute holding a numeric
 * LanguageKey; None and Unknown have none.
 */
using Melvemex.PlPlacer.Shared.Attributes;

namespace Melvemex.PlPlacer.Shared.Enums
{
    /// <summary>
    /// Numbering inserts ENDPIECE_TAP (8) and PIPEEQUIPMENT_VALVE_BALL (13), so from 8 on the
    /// values run two or one ahead of NodeSolverArticleCategory; DTEE is 17 here but 15 there.
    /// </summary>
    public enum ArticleCategoryEnum
    {
        None = 0,
        [Translate(LanguageKey = 1347420164)]
        DM_ARTICLE_BEND = 1,
        [Translate(LanguageKey = 1347420263)]
        DM_ARTICLE_BRACKET = 2,
        [Translate(LanguageKey = 1347420165)]
        DM_ARTICLE_CONNECTIONPIECE = 3,
        [Translate(LanguageKey = 1347420166)]
        DM_ARTICLE_COUPLING = 4,
        [Translate(LanguageKey = 1347420280)]
        DM_ARTICLE_COUPLING_GROOVE = 5,
        [Translate(LanguageKey = 1347420168)]
        DM_ARTICLE_ENDPIECE_COVER = 6,
        [Translate(LanguageKey = 1347420325)]
        DM_ARTICLE_ENDPIECE_FLANGE = 7,
        [Translate(LanguageKey = 1347420328)]
        DM_ARTICLE_ENDPIECE_TAP = 8,
        [Translate(LanguageKey = 1347420169)]
        DM_ARTICLE_FLANGE = 9,
        [Translate(LanguageKey = 1347420170)]
        DM_ARTICLE_FLOWPATH = 10,
        [Translate(LanguageKey = 1347420228)]
        DM_ARTICLE_PIPEEQUIPMENT_ACCESS = 11,
        [Translate(LanguageKey = 1347420171)]
        DM_ARTICLE_PIPEEQUIPMENT_COMPENSATOR = 12,
        [Translate(LanguageKey = 1347420287)]
        DM_ARTICLE_PIPEEQUIPMENT_VALVE_BALL = 13,
        [Translate(LanguageKey = 1347420172)]
        DM_ARTICLE_REDUCER = 14,
        [Translate(LanguageKey = 1347420288)]
        DM_ARTICLE_SADDLE = 15,
        [Translate(LanguageKey = 1347420173)]
        DM_ARTICLE_TEE = 16,
        [Translate(LanguageKey = 1347420167)]
        DM_ARTICLE_DTEE = 17
    }

    /// <summary>
    /// None is 0, so a module field left unassigned reads as None rather than one of the three
    /// modules.
    /// </summary>
    public enum ModuleEnum
    {
        None = 0,
        Sewage = 1,
        Piping = 2,
        Ventilation = 3
    }

    /// <summary>
    /// Unknown is 0, the enum's default value, so an unset platform reads as Unknown, neither Revit
    /// nor Acad.
    /// </summary>
    public enum PlatformEnum
    {
        Unknown = 0,
        Revit = 1,
        Acad = 2
    }

    public enum SelectableProperty
    {
        /// <summary>
        /// Putting Unknown at -1 leaves 0 for Type, so a default SelectableProperty is Type, not
        /// Unknown.
        /// </summary>
        Unknown = -1,
        [Translate(LanguageKey = 1347420209)]
        Type = 0,
        [Translate(LanguageKey = 1347420203)]
        Diameter = 1,
        [Translate(LanguageKey = 1347420205)]
        DiameterIn = 2,
        [Translate(LanguageKey = 1347420206)]
        DiameterOut = 3,
        [Translate(LanguageKey = 1347420204)]
        DiameterBranch = 4,
        [Translate(LanguageKey = 1347420208)]
        PressureStage = 5,
        [Translate(LanguageKey = 1347420207)]
        DiameterSecondaryBranch = 6,
        /// <summary>
        /// Specification has no counterpart in NodeSolverSelectableProperty, whose members
        /// otherwise carry these same numbers.
        /// </summary>
        [Translate(LanguageKey = 1347420289)]
        Specification = 7
    }
}

namespace Melvemex.Statistics.Enumerations
{
    /// <summary>
    /// Kind of one analytics value; Odyssey.Service.AnalyticsService maps each kind to its query
    /// key. Unknown marks an unset kind and is rejected wherever a parameter is built or sent.
    /// </summary>
    public enum AnalyticsParameterType
    {
        Unknown = 0,
        EventCategory,
        EventAction,
        EventLable,
        EventValue,
        ApplicationName,
        ApplicationVersion,
        Country,
        Language,
        Ip,
        CustomDimension1,
        CustomDimension2,
        CustomDimension3,
        CustomDimension4,
        CustomDimension5,
        CustomDimension6,
        CustomDimension7,
        CustomDimension8,
        CustomDimension9,
        CustomDimension10,
        CustomDimension11,
        CustomDimension12,
        CustomDimension13,
        CustomDimension14,
        CustomDimension15,
        CustomDimension16,
        CustomDimension17,
        CustomDimension18,
        CustomDimension19,
        CustomDimension20
    }
}

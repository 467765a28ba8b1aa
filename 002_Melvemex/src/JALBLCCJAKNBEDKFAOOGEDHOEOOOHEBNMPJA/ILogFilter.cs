namespace JALBLCCJAKNBEDKFAOOGEDHOEOOOHEBNMPJA
{
    /// <summary>
    /// Next links filters into a chain, and Decide returns the log4net FilterDecision for each
    /// event.
    /// </summary>
    public interface ILogFilter : GHJJLNOILJOFAIKPALEPBHIDGBGIOACGALLD.CIAFDCLEOIMOLPPKKFLACIGDKFIEMLFGHCBP
    {
        log4net.Filter.FilterDecision Decide(log4net.Core.LoggingEvent loggingEvent);

        ILogFilter Next { get; set; }
    }
}

namespace WebApiClients
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  using Melvemex.Autorouting.TL;
  using Melvemex.PlPlacer.TransferLayer;
  /// <summary>
  /// Provides product content such as family content, properties, article providers, product groups and product lines.
  /// </summary>
  public interface IContentService
  {
    /// <summary>
    /// Content lookups are asynchronous and return a placeholder wrapping the family content, while
    /// the property lookups are synchronous.
    /// </summary>
    Task<DTOContentPlaceholder<DTOFlowpathInfo>> GetFlowpathInfoAsync(int productLineId, string systemType, string size);
    /// <summary>
    /// Sizes are strings passed in positional order, and how many a method takes depends on the
    /// fitting: two here, four for a cross.
    /// </summary>
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetElbowContentAsync(int productLineId, string systemType, string size, string secondSize);
    /// <summary>
    /// Properties come grouped by string key, and each key holds a sequence of properties.
    /// </summary>
    IDictionary<string,IEnumerable<DTOProperty>> GetElbowProperties( int productLineId, string systemType, string size, string secondSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetCouplingProperties( int productLineId, string systemType, string size, string secondSize);
    IList<DTOArticleProvider> GetArticleProviders();
    /// <summary>
    /// Pipe, segment, pipe type, flex pipe, insulation, hanger and valve content is type-based,
    /// while the fitting lookups return instance content.
    /// </summary>
    Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetPipeContentAsync( int productLineId, string systemType, string size);
    IDictionary<string,IEnumerable<DTOProperty>> GetTeeProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetPipeSegmentContentAsync( int productLineId, string systemType, string size, string secondSize);
    Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetPipeTypeContentAsync( int productLineId, string systemType, string size, string secondSize);
    Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetFlexPipeContentAsync( int productLineId, string systemType, string size);
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducerContentAsync( int productLineId, string systemType, string size, string secondSize);
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCrossContentAsync( int productLineId, string systemType, string size, string secondSize, string thirdSize, string fourthSize);
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCapContentAsync(int productLineId, string systemType, string size);
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTeeContentAsync( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetCouplingContentAsync(int productLineId, string systemType, string size, string secondSize);
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetReducingTeeContentAsync( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetInsulationContentAsync( int productLineId, string systemType, string size, string secondSize);
    Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetHangerContentAsync(int productLineId, string systemType, string size);
    Task<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> GetTransitionContentAsync( int productLineId, string systemType, string size, string secondSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetReducingTeeProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    /// <summary>
    /// Reducer properties take three sizes while GetReducerContentAsync takes two, so pass sizes
    /// according to each signature.
    /// </summary>
    IDictionary<string,IEnumerable<DTOProperty>> GetReducerProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetTransitionProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetCrossProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize, string fourthSize, string fifthSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetCapProperties( int productLineId, string systemType, string size, string secondSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetPipeProperties( int productLineId, string systemType, string size, string secondSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetPipeSegmentProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    /// <summary>
    /// Unlike the other lookups, this selection is keyed by article numbers and system type rather
    /// than by product line.
    /// </summary>
    WebApiResponse GetArticleSelection(IList<string> articleNumbers, string systemType);
    IDictionary<string,IEnumerable<DTOProperty>> GetReducingCrossProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize, string fourthSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetFlexPipeProperties( int productLineId, string systemType, string size, string secondSize);
    IList<DTOLocalizationTranslation> GetLocalizationTranslations();
    /// <summary>
    /// This takes a provider id, so providers come from GetArticleProviders first.
    /// </summary>
    IList<DTOProductGroup> GetProductGroups( int providerId);
    IList<DTOProductLine> GetProductLines();
    /// <summary>
    /// This overload is restricted to one product group, and the parameterless overload returns
    /// product lines without that filter.
    /// </summary>
    IList<DTOProductLine> GetProductLines( int productGroupId);
    IDictionary<string,IEnumerable<DTOProperty>> GetValveProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    Task<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> GetValveContentAsync( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetBranchProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize, string fourthSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetAdapterProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize);
    IDictionary<string,IEnumerable<DTOProperty>> GetManifoldProperties( int productLineId, string systemType, string size, string secondSize, string thirdSize, string fourthSize);
  }
}

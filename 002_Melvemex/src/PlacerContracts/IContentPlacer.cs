namespace PlacerContracts
{
    /// <summary>
    /// The placer (implemented by the partial class ProductPlacer with FamilyInstancePlacer). Only the
    /// member the main form calls is declared here: placing the article chosen in the main form.
    /// </summary>
    public partial interface IContentPlacer
    {
        /// <summary>Fetches the chosen article's content for its category and inserts it in the active model.</summary>
        void PlaceSelectedArticle(Melvemex.UIPlPlacer.Client.UL.ViewModels.MainFormViewModel viewModel);

        /// <summary>Places a fitting's content at the point (the node solver's placement stages each fitting so) and returns the new instance's id.</summary>
        int PlaceFittingContent(Melvemex.Autorouting.TL.TLOFittingFamilyInstanceContent content, System.Windows.Media.Media3D.Point3D? location);
    }
}

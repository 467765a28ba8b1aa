/// <summary>
/// Ribbon placement as the add-in's startup sees it (PlacerStartup.OnStartup): the panel named by a
/// tab and a panel title, made if it is not there yet. RibbonAPI implements it.
/// </summary>
public interface IRibbonPanelProvider
{
    Autodesk.Revit.UI.RibbonPanel EnsureRibbonPanel(string tabText, string panelText);
}

namespace Melvemex.Revit.Utils.RevitSelection
{
	/// <summary>
	/// Zusammenschluss der möglichen Selektionsarten für Revit
	/// </summary>
	public enum ESelectionType
	{
		/// <summary>
		/// NONE (Nichts ausgewählt)
		/// </summary>
		ENone = -1,
		/// <summary>
		/// Gesamtes Modell (Entire Model)
		/// (Selektiert das gesamte Modell und setzt es als Selektionsobjekt)
		/// </summary>
		EEntireModel,
		/// <summary>
		/// Aktuelle Geschoss / Aktuelle Ansicht (Current Floorplan)
		/// (Selektiert alle Objekte im aktuellen Geschoss und setzt diese als Selektionsobjekte)
		/// </summary>
		ECurrentFloorplan,
		/// <summary>
		/// Neue Selektion treffen
		/// (Selektiert neute Objekte und hängt diese an die aktuelle Selektionsliste)
		/// </summary>
		ENewSelection,
		/// <summary>
		/// Alte Selektion verwenden (Current selectioin)
		/// (Nimmt die aktuelle Selektionsliste)
		/// </summary>
		ECurrentSelection
	}
}

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    /// <summary>
    /// NST-646: Infos über einen NodeSolver.Dll-Knoten für die Datenanalyse. Sollen im Gui angezeigt und auf die CSV-Datei geschrieben werden.
    /// </summary>
    public class DTONodeSolverTrackingInfo
    {
        /// <summary>
        /// Plain strings with no validation; any of them may be null when a value is not supplied.
        /// </summary>
        public string ArticleNo { get; set; }
        public string ArticleProvider { get; set; }
        public string GLN { get; set; }
        public string GTIN { get; set; }
        public string Name { get; set; }
        public string NameTranslated { get; set; }
        public string ProductLineTranslated { get; set; }
        public string ProductSeries { get; set; }
    }
}

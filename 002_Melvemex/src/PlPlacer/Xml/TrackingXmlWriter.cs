using System;
using System.IO;
using System.Xml.Linq;

namespace PlPlacer.Xml
{
    /// <summary>
    /// The tracking file: a plain XML file at the path its creator gives, one element per record under the root,
    /// each value an attribute named after the writer's parameter (a null value is written empty). Every record
    /// reads the file, appends and saves it again; a missing file (and its folder) is created.
    /// </summary>
    public class TrackingXmlWriter
    {
        private readonly string _filePath;

        public TrackingXmlWriter(string filePath)
        {
            _filePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
        }

        public void WriteConfiguration(string documentId, string system)
        {
            Append("Configuration", Tuple.Create("DocumentId", documentId), Tuple.Create("System", system));
        }

        public void WriteFileCreation(string projectTemplate, string fileType, string documentId, string system)
        {
            Append("FileCreation", Tuple.Create("ProjectTemplate", projectTemplate), Tuple.Create("FileType", fileType),
                Tuple.Create("DocumentId", documentId), Tuple.Create("System", system));
        }

        public void WriteTrackingInfo(string articleProvider, string name, string gtin, string gln, string articleNo, string documentId, string language, string localization, string system)
        {
            AppendArticle("TrackingInfo", articleProvider, name, gtin, gln, articleNo, documentId, language, localization, system);
        }

        public void WriteNodeSolverTrackingInfo(string articleProvider, string name, string gtin, string gln, string articleNo, string documentId, string language, string localization, string system)
        {
            AppendArticle("NodeSolverTrackingInfo", articleProvider, name, gtin, gln, articleNo, documentId, language, localization, system);
        }

        public void WriteProjectInformation(string projectId, string projectAddress, string projectName, string clientName, string projectOrganizationName, string projectScadDescription, string projectScadName, string system)
        {
            Append("ProjectInformation", Tuple.Create("ProjectId", projectId), Tuple.Create("ProjectAddress", projectAddress),
                Tuple.Create("ProjectName", projectName), Tuple.Create("ClientName", clientName),
                Tuple.Create("ProjectOrganizationName", projectOrganizationName), Tuple.Create("ProjectScadDescription", projectScadDescription),
                Tuple.Create("ProjectScadName", projectScadName), Tuple.Create("System", system));
        }

        private void AppendArticle(string record, string articleProvider, string name, string gtin, string gln, string articleNo, string documentId, string language, string localization, string system)
        {
            Append(record, Tuple.Create("ArticleProvider", articleProvider), Tuple.Create("Name", name), Tuple.Create("GTIN", gtin),
                Tuple.Create("GLN", gln), Tuple.Create("ArticleNo", articleNo), Tuple.Create("DocumentId", documentId),
                Tuple.Create("Language", language), Tuple.Create("Localization", localization), Tuple.Create("System", system));
        }

        private void Append(string record, params Tuple<string, string>[] values)
        {
            var document = File.Exists(_filePath) ? XDocument.Load(_filePath) : new XDocument(new XElement("Tracking"));
            var element = new XElement(record);
            foreach (var value in values)
            {
                element.Add(new XAttribute(value.Item1, value.Item2 ?? string.Empty));
            }
            document.Root.Add(element);
            var folder = Path.GetDirectoryName(Path.GetFullPath(_filePath));
            Directory.CreateDirectory(folder);
            document.Save(_filePath);
        }
    }
}

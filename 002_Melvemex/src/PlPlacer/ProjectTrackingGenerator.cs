/*
 * Records usage data for the active Revit document into a tracking XML file. Each public write
 * method hashes the document's project path through the injected provider to get a document ID. It
 * passes that ID to the XML writer, along with the entry's own fields and the first value of the
 * %system% placeholder. Project information is written at most once per document ID per instance,
 * and family documents are skipped. Language and localization come from settings, except for the
 * MCB entry, which carries its own.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using PlPlacer.Analytics;
using PlPlacer.Utils;
using PlPlacer.Xml;
using AnalyticsManager = GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.ServiceRegistry;
using DocumentIdProvider = ProjectTracking.ProjectInfoTracker;
using PlPlacerSettings = PlPlacer.Settings.ISettingsManager;
namespace PlPlacer 
{
    public class ProjectTrackingGenerator: ITrackingGenerator {
        /// <summary>
        /// Document IDs already handled by TrackProjectInformation. The list lives only in memory,
        /// so a new instance writes project information for the same document again.
        /// </summary>
        private readonly List<string> _trackedDocumentIds;
        private readonly TrackingXmlWriter _xmlWriter;
        private readonly PlPlacerSettings _settings;
        private readonly DataUtils _dataUtils;
        private readonly DocumentIdProvider _idProvider;
        private readonly Document _activeDocument;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTrackingGenerator"/> class.
        /// </summary>
        /// <param name="activeDocument">Current document the tool is running on.</param>
        /// <param name="xmlWriter">XML writer for the tracking file.</param>
        /// <param name="settings">PlPlacer settings.</param>
        /// <param name="dataUtils">DataUtils instance.</param>
        /// <param name="idProvider">Provider instance responsible for extracting IDs from Autodesk.Revit.DB.Document.</param>
        public ProjectTrackingGenerator(Document activeDocument, TrackingXmlWriter xmlWriter, PlPlacerSettings settings, DataUtils dataUtils, DocumentIdProvider idProvider) {
            _trackedDocumentIds = new List<string>();
            // Every dependency is checked for null up front, so the write methods use the fields
            // without further checks.
            _activeDocument = activeDocument ?? throw new ArgumentNullException("Active Document is null.");
            _xmlWriter = xmlWriter ?? throw new ArgumentNullException("XML writer is null.");
            _settings = settings ?? throw new ArgumentNullException("PlPlacersettings are null.");
            _dataUtils = dataUtils ?? throw new ArgumentNullException("Data utils are null.");
            _idProvider = idProvider ?? throw new ArgumentNullException("Provider is null.");
        }

        /// <summary>
        /// Writes the project information of the active document into the tracking file, once per document.
        /// </summary>
        public void TrackProjectInformation() {
            // Family documents are ignored entirely and never added to the tracked list.
            if(_activeDocument.IsFamilyDocument) {
                return;
            }
            var documentId = _idProvider.GetProjectPathHash(_activeDocument);
            if (_trackedDocumentIds.Contains(documentId)) {
                return;
            }
            // The ID is recorded before the properties are read. If no properties are found, the
            // same instance never tries this document again.
            _trackedDocumentIds.Add(documentId);
            var found = false;
            // Properties come from a provider resolved from the service registry under this key,
            // not from the injected _idProvider. The found flag decides whether anything is
            // written.
            var projectInformation = AnalyticsManager.GetInstance().Resolve<DocumentIdProvider>("Analytics_ExtractCollectableInformation_ProjectInformation").GetProjectProperties(_activeDocument, out found);
            if(found) {
                WriteProjectInformation(projectInformation);
            }
        }

        /// <summary>
        /// Writes PlPlacer configuration data into tracking file.
        /// </summary>
        public void WriteConfiguration() {
            var documentId = _idProvider.GetProjectPathHash(_activeDocument);
            // Relies on GetPlaceholderValues returning at least one entry, since indexing [0] on
            // an empty result throws; every write method here depends on the same call.
            _xmlWriter.WriteConfiguration(documentId, _dataUtils.GetPlaceholderValues("%system%")[0].Value);
        }

        /// <summary>
        /// Write information about file creation into tracking file.
        /// </summary>
        /// <param name="projectTemplate">Name of the project template.</param>
        /// <param name="fileType">Type of the created file.</param>
        public void WriteFileCreation(string projectTemplate, string fileType) {
            // An empty template name is rejected, but an empty fileType is accepted because only
            // null is refused.
            if(string.IsNullOrEmpty(projectTemplate)) {
                throw new ArgumentException("Project template is null or empty.", "info");
            }
            if(fileType == null) {
                throw new ArgumentNullException("fileType");
            }
            var documentId = _idProvider.GetProjectPathHash(_activeDocument);
            _xmlWriter.WriteFileCreation(projectTemplate, fileType, documentId, _dataUtils.GetPlaceholderValues("%system%")[0].Value);
        }

        /// <summary>
        /// Writes PLPlacer data into tracking file.
        /// </summary>
        /// <param name="trackingInfo">Normal Tracking Information.</param>
        public void WriteTrackingInfo(Melvemex.PlPlacer.TransferLayer.DTOTrackingInfo trackingInfo) {
            if (trackingInfo == null) {
                throw new ArgumentNullException("a");
            }
            var documentId = _idProvider.GetProjectPathHash(_activeDocument);
            // Language and localization come from the injected settings, so they reflect the
            // current settings rather than anything stored on the DTO.
            _xmlWriter.WriteTrackingInfo(trackingInfo.ArticleProvider, trackingInfo.Name, trackingInfo.GTIN, trackingInfo.GLN, trackingInfo.ArticleNo, documentId, _settings.Language, _settings.Localization, _dataUtils.GetPlaceholderValues("%system%")[0].Value);
        }

        /// <summary>
        /// Writes XSPlPlacer data into tracking file.
        /// </summary>
        /// <param name="trackingInfo">MCB Tracking Information.</param>
        public void WriteMcbTrackingInfo(Melvemex.PlPlacer.TransferLayer.DTOMCBTrackingInfo trackingInfo) {
            if (trackingInfo == null) {
                throw new ArgumentNullException("a");
            }
            var documentId = _idProvider.GetProjectPathHash(_activeDocument);
            // Unlike WriteTrackingInfo, language and localization are taken from the DTO itself,
            // while the same writer method is used.
            _xmlWriter.WriteTrackingInfo(trackingInfo.ArticleProvider, trackingInfo.Name, trackingInfo.GTIN, trackingInfo.GLN, trackingInfo.ArticleNo, documentId, trackingInfo.Language, trackingInfo.Localization, _dataUtils.GetPlaceholderValues("%system%")[0].Value);
        }

        /// <summary>
        /// Writes NodeSolver data into tracking file.
        /// </summary>
        /// <param name="trackingInfo">NodeSolver Tracking Information.</param>
        public void WriteNodeSolverTrackingInfo(Melvemex.NodeSolver.TransferLayer.DTO.DTONodeSolverTrackingInfo trackingInfo) {
            if (trackingInfo == null) {
                throw new ArgumentNullException("a");
            }
            var documentId = _idProvider.GetProjectPathHash(_activeDocument);
            // Sends the same fields as WriteTrackingInfo, but to the writer's NodeSolver-specific
            // method.
            _xmlWriter.WriteNodeSolverTrackingInfo(trackingInfo.ArticleProvider, trackingInfo.Name, trackingInfo.GTIN, trackingInfo.GLN, trackingInfo.ArticleNo, documentId, _settings.Language, _settings.Localization, _dataUtils.GetPlaceholderValues("%system%")[0].Value);
        }

        /// <summary>
        /// Writes project information from dictionary into interface object.
        /// </summary>
        /// <param name="projectInformation">Collected project information.</param>
        private void WriteProjectInformation(Dictionary<string, string> projectInformation) {
            // A null dictionary writes nothing to the tracking file.
            if(projectInformation == null) {
                return;
            }
            var info = new Melvemex.PlPlacer.TransferLayer.DTOAnalyticsProjectInformation();
            // Keys are matched exactly and case-sensitively. Unknown keys are skipped, and a
            // missing key leaves that property at its default. For example, {Name: "Tower", Extra:
            // "x"} sets only ProjectName, and the other six properties stay unset.
            foreach(var entry in projectInformation) {
                var key = entry.Key;
                switch(key) {
                    case "ID": {
                            info.ProjectId = entry.Value;
                            break;
                        }
                    case "Address": {
                            info.ProjectAddress = entry.Value;
                            break;
                        }
                    case "Name": {
                            info.ProjectName = entry.Value;
                            break;
                        }
                    case "CompanyName": {
                            // The CompanyName entry is stored as the client name, not as an
                            // organization.
                            info.ClientName = entry.Value;
                            break;
                        }
                    case "OrganizationName": {
                            info.ProjectOrganizationName = entry.Value;
                            break;
                        }
                    case "SCADDescription": {
                            info.ProjectScadDescription = entry.Value;
                            break;
                        }
                    case "SCADName": {
                            info.ProjectScadName = entry.Value;
                            break;
                        }
                }
            }
            // All seven fields are passed in a fixed order whether they were set or not, so the
            // writer must handle unset values.
            _xmlWriter.WriteProjectInformation(info.ProjectId, info.ProjectAddress, info.ProjectName, info.ClientName, info.ProjectOrganizationName, info.ProjectScadDescription, info.ProjectScadName, _dataUtils.GetPlaceholderValues("%system%")[0].Value);
        }
    }
}

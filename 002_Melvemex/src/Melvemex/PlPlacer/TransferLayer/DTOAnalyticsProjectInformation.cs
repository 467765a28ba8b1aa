/*
 * Holds client and project descriptions as plain settable strings, with no checks. It does not
 * derive from DTO, so it has no Id.
 */
namespace Melvemex.PlPlacer.TransferLayer {
    public class DTOAnalyticsProjectInformation {
        public string ClientName { get; set; }
        public string ProjectAddress { get; set; }
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string ProjectOrganizationName { get; set; }
        public string ProjectScadDescription { get; set; }
        public string ProjectScadName { get; set; }
    }
}

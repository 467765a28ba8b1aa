/*
 * Carries the details of one content browser item: file URLs, names, localization, product
 * identifiers, and a downloaded-file path field that starts empty.
 */
namespace Melvemex.AlviNixBrowser
{
    public class DTOContentBrowserElement
    {
        public string FileTypesURL { get; set; }
        public string FileURL { get; set; }
        public string TypeName { get; set; }
        public string FileName { get; set; }
        public string Localization { get; set; }
        public string Gtin { get; set; }
        public string ArticleNumber { get; set; }
        public string Article { get; set; }
        public string Manufacturer { get; set; }
        public string Gln { get; set; }
        public string DownloadedFilePath;

        public DTOContentBrowserElement()
        {
            // Starts empty rather than null, unlike the string properties, which stay null until
            // set.
            this.DownloadedFilePath = string.Empty;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ContentBrowserFamilyLoading;
using RevitModelTools;
using Melvemex.AlviNixBrowser;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.RevitAPI.Platform;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace RevitServices {
    public class ContentBrowserService : PlacerContracts.IContentBrowserService {
        private readonly Melvemex.AlviNixBrowser.BrowserSettings browserSettings;
        private readonly ExternalEventRunner externalEventRunner;
        private readonly UIApplication uiApplication;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContentBrowserService(UIApplication uiApplication, string host, string language) {
            if (uiApplication == null) {
                throw new ArgumentNullException(nameof(uiApplication));
            }
            // Whitespace-only values are rejected as if they were null.
            if (string.IsNullOrWhiteSpace(host)) {
                throw new ArgumentNullException(nameof(host));
            }
            if (string.IsNullOrWhiteSpace(language)) {
                throw new ArgumentNullException(nameof(language));
            }
            this.uiApplication = uiApplication;
            externalEventRunner = new ExternalEventRunner();
            browserSettings = new BrowserSettings(
                "800",
                BrowserType.RevitBrowser,
                Path.GetTempPath(),
                $"V{uiApplication.Application.VersionNumber}",
                host,
                GetAccessToken,
                GetProxyAddress(),
                language
);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProxyAddress() {
            // An unset or blank setting yields an empty string, never null.
            var proxy = GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.AddinSettings.GetInstance()["PRMEPSP_PROXY"];
            if (!string.IsNullOrWhiteSpace(proxy)) {
                return proxy;
            }

            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleAction(ActionType actionType, IList<DTOContentBrowserElement> elements) {
            // A null list throws here, before any tracking is sent.
            if (elements.Count <= 0) {
                return;
            }

            // Tracking is sent for every element, including those without a downloaded file, and
            // always before any loading.
            foreach (var element in elements) {
                var payload = new DTOMCBTrackingInfo() {
                    ArticleNo = element.ArticleNumber,
                    ArticleProvider = element.Manufacturer,
                    GLN = element.Gln,
                    GTIN = element.Gtin,
                    Localization = element.Localization,
                    Name = element.Article,
                    Language = browserSettings.Language
                };
                ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                .TrackContentBrowserDownload(payload);
            }

            // Every action other than Load (the model import) also prompts for placement.
            if (actionType == ActionType.Load) {
                QueueLoad(elements);
                return;
            }

            QueueLoadAndPlace(elements);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrowserSettings GetBrowserSettings() => browserSettings;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAccessToken() => ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<SignIn.ISignInSession>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).GetAccessToken();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Family FindFamilyByName(string familyName) {
            try {
                // The name must match exactly, including case. Any failure, such as no active
                // document, is treated as not found.
                return new FilteredElementCollector(uiApplication.ActiveUIDocument.Document)
                    .OfClass(typeof(Family))
                    .FirstOrDefault(e => e.Name.Equals(familyName)) as Family;
            } catch {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadElements(IList<DTOContentBrowserElement> elements) {
            try {
                if (uiApplication == null || elements == null || elements.Count <= 0) {
                    return;
                }

                foreach (var f in elements) {
                    if (string.IsNullOrWhiteSpace(f.DownloadedFilePath)) {
                        continue;
                    }

                    LoadElementSymbol(f);
                }
            } catch {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadAndPlaceElements(IList<DTOContentBrowserElement> elements) {
            try {
                if (uiApplication == null || elements == null || elements.Count <= 0) {
                    return;
                }

                foreach (var f in elements) {
                    if (string.IsNullOrWhiteSpace(f.DownloadedFilePath)) {
                        continue;
                    }

                    var symbol = LoadElementSymbol(f);
                    // Symbols the helper rejects are loaded but never offered for placement.
                    if (symbol == null || !ElementHelpers.IsValid(symbol)) {
                        continue;
                    }

                    // Pressing Esc during placement raises this exception. It only ends placement
                    // of the current symbol; the loop moves on to the next element.
                    try {
                        uiApplication.ActiveUIDocument.PromptForFamilyInstancePlacement(symbol);
                    } catch (OperationCanceledException) {
                    }
                }
            } catch {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueLoadAndPlace(IList<DTOContentBrowserElement> elements) {
            // For a null list the null-conditional check is false, so null is queued; the load
            // methods then return without work.
            if (elements?.Count <= 0) {
                return;
            }

            // Model changes must run inside a Revit API context, so loading is queued on the
            // external event instead of running on the browser's thread.
            externalEventRunner.TryRun(x => LoadAndPlaceElements(elements), null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FamilySymbol LoadElementSymbol(DTOContentBrowserElement element) {
            if (element == null) {
                return null;
            }

            FamilySymbol symbol = null;
            // A missing path ends the method with null and no transaction is started.
            string filePath = element.DownloadedFilePath;
            string familyName = Path.GetFileNameWithoutExtension(filePath);
            string typeName = element.TypeName;
            if (string.IsNullOrWhiteSpace(filePath) || string.IsNullOrWhiteSpace(familyName)) {
                return null;
            }

            // The catalog is the family file's name with a .txt extension, in the same folder. For
            // example, C:\tmp\pump.rfa gives C:\tmp\pump.txt. A family name containing a dot
            // keeps every dot-segment.
            string typeCatalogPath = Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty, familyName + ".txt");
            // The catalog header must be rewritten before any load call below, because Revit reads
            // the type catalog beside the family file while loading a type by name.
            UpdateTypeCatalogHeader(filePath, typeCatalogPath);

            Document document = uiApplication.ActiveUIDocument.Document;
            Transaction transaction = new Transaction(document, "Premium product loading");

            try {
                transaction.Start();
                Family family = FindFamilyByName(familyName);
                if (HasTypeName(typeName)) {
                    if (family != null) {
                        symbol = FamilyQueries.GetSymbolByName(family, typeName);
                        if (symbol == null) {
                            // The family is already in the project but lacks this type. It is
                            // reloaded through the load-options handler so the existing family can
                            // be overwritten.
                            document.LoadFamilySymbol(filePath, typeName, new OverwriteFamilyLoadOptions(), out symbol);
                        }
                    } else {
                        document.LoadFamilySymbol(filePath, typeName, out symbol);
                    }
                } else {
                    Family loadedFamily;
                    if (family == null) {
                        document.LoadFamily(filePath, out loadedFamily);
                    } else {
                        document.LoadFamily(filePath, new OverwriteFamilyLoadOptions(), out loadedFamily);
                        // Revit yields no family when an identical family is already loaded. In
                        // that case the existing one is kept so that a symbol can still be picked.
                        if (loadedFamily == null) {
                            loadedFamily = family;
                        }
                    }

                    // Without a usable type name, the first symbol the helper returns for the
                    // family is used.
                    if (loadedFamily != null && FamilyQueries.GetSymbols(loadedFamily).Any()) {
                        symbol = FamilyQueries.GetSymbols(loadedFamily).First();
                    }
                }

                transaction.Commit();
            } catch {
                // The transaction is rolled back and the exception rethrown. The outer catch in
                // the calling loop then ends processing of the remaining elements.
                transaction.RollBack();
                throw;
            }

            return symbol;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueLoad(IList<DTOContentBrowserElement> elements) {
            if (elements?.Count <= 0) {
                return;
            }

            externalEventRunner.TryRun(x => LoadElements(elements), null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasTypeName(string typeName) => !string.IsNullOrWhiteSpace(typeName) && !typeName.Equals("TECDOC_ATTRIBUTES");

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTypeCatalogHeader(string familyPath, string typeCatalogPath) {
            if (!File.Exists(typeCatalogPath)) {
                return;
            }

            // An empty catalog file is left untouched.
            string[] lines = File.ReadAllLines(typeCatalogPath);
            if (lines.Length == 0) {
                return;
            }

            Document document = uiApplication.ActiveUIDocument.Document;
            ISharedParameterNameReader parameterReader = new SharedParameterNameReader();
            Dictionary<string, string> documentValues = parameterReader.GetProjectSharedParameters(document);
            foreach (KeyValuePair<string, string> pair in parameterReader.GetFamilySharedParameters(uiApplication, familyPath)) {
                if (documentValues.ContainsKey(pair.Key) && !documentValues[pair.Key].Equals(pair.Value)) {
                    // Only the header line is changed. Replace swaps every occurrence of the
                    // family's value in that line. Values are changed only for keys that both
                    // sides report and that differ.
                    lines[0] = lines[0].Replace(pair.Value, documentValues[pair.Key]);
                }
            }

            File.WriteAllLines(typeCatalogPath, lines);
        }
    }

    public class MaterialManager {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Material FindOrDuplicateMaterial(Document document, string baseName, string colorData, string materialName, IMaterial materialApi) {
            // An existing material with the final name is reused and its colour is not reapplied.
            Material material = (Material)ElementLookups.GetElementType(document, typeof(Material), materialName);
            if (material == null) {
                var baseMaterial = (Material)ElementLookups.GetElementType(document, typeof(Material), baseName);
                if (baseMaterial == null) {
                    return null;
                }

                if (!string.IsNullOrEmpty(colorData)) {
                    material = baseMaterial.Duplicate(materialName);
                    Color color = ParseColor(colorData);
                    materialApi.SetColor(material, color);
                } else {
                    // Without colour data, the existing base material is returned as is and shared
                    // rather than duplicated.
                    return baseMaterial;
                }
            }

            return material;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Material GetOrCreateMaterial(Document document, string name, string colorData) {
            IMaterial materialApi =
                PlatformClassLoader<IMaterial>.LoadImplementor(document.Application);
            Material material;

            string baseName = !string.IsNullOrEmpty(name) ? name : "_default";
            // The colour string becomes part of the material name, so each colour gets its own
            // material. For example, name "Steel" with "RGB 10-20-30" gives "Steel R=RGB
            // 10-20-30". Without colour data, the base name is used as it stands.
            string materialName = !string.IsNullOrEmpty(colorData) ? baseName + " R=" + colorData : baseName;

            // Fallback order: the requested base name, then "_default", then the generic template,
            // then a newly created material.
            material = FindOrDuplicateMaterial(document, baseName, colorData, materialName, materialApi);
            if (material != null) {
                return material;
            }

            // A null or empty name already resolves to "_default" above, so in that case this
            // second lookup repeats the first one.
            material = FindOrDuplicateMaterial(document, "_default", colorData, materialName, materialApi);
            if (material != null) {
                return material;
            }

            Material templateMaterial = (Material)ElementLookups.GetElementType(document, typeof(Material), "Generic - ____standard______");
            if (templateMaterial != null) {
                material = templateMaterial.Duplicate(materialName);
                if (!string.IsNullOrEmpty(colorData)) {
                    Color color = ParseColor(colorData);
                    materialApi.SetColor(material, color);
                }
                return material;
            }

            // 新規作成
            try {
                // Reached only when no base or template material exists in the document.
                ElementId materialId = Material.Create(document, materialName);
                material = (Material)document.GetElement(materialId);

                if (!string.IsNullOrEmpty(colorData)) {
                    Color color = ParseColor(colorData);
                    materialApi.SetColor(material, color);
                }
                return material;
            } catch(Exception){
                 throw new PlacementErrors.PlacementErrorException(1347420185, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420185, materialName, "Generic - ____standard______"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color ParseColor(string colorData) {
            Color color = null;

            char[] separators = { ' ', '-' };
            string[] parts = colorData.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            // The first token is skipped. Tokens 1 to 3 must be integers from 0 to 255. For
            // example, "RGB 10-20-30" gives Color(10, 20, 30). Fewer than four tokens, non-numbers
            // or values above 255 all surface as the wrapped exception.
            try { color = new Color(Convert.ToByte(parts[1]), Convert.ToByte(parts[2]), Convert.ToByte(parts[3])); } catch (Exception ex) { throw new Exception(string.Format("Error while processing material color data string: {0}", colorData), ex); }

            return color;
        }
    }
}

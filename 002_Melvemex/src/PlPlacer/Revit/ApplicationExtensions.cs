/*
 * Extension methods on the Revit application: three test for an exact version string, and one
 * lists a family file's type names. That listing skips files saved by a newer version than the
 * running application. It then reads the names from a part-atom XML extract, and opens the family
 * document itself only if the extract gives nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace PlPlacer.Revit {
    public static class ApplicationExtensions {
        /// <summary>
        /// Exact ordinal match on the whole version text.
        /// </summary>
        public static bool IsFirstKnownVersion(this Autodesk.Revit.ApplicationServices.Application a) {
            return a.VersionNumber.Equals(EncodedStrings.Table.Get(81634), StringComparison.Ordinal);
        }

        public static bool IsSecondKnownVersion(this Autodesk.Revit.ApplicationServices.Application a) {
            return a.VersionNumber.Equals(EncodedStrings.Table.Get(81646), StringComparison.Ordinal);
        }

        public static bool IsThirdKnownVersion(this Autodesk.Revit.ApplicationServices.Application a) {
            return a.VersionNumber.Equals(EncodedStrings.Table.Get(81658), StringComparison.Ordinal);
        }

        public static List<string> GetFamilyTypeNames(this Autodesk.Revit.ApplicationServices.Application a, string fileName) {
            var result = new List<string>();

            // 
            //  get family types
            //
            try {
                Autodesk.Revit.DB.BasicFileInfo info;
                info = Autodesk.Revit.DB.BasicFileInfo.Extract(fileName);
                // Only the digits of the formatted file info are kept and compared as one number
                // with the application version, e.g. 25 against 24 returns an empty list; if
                // either side fails to parse, the check is skipped.
                if (uint.TryParse(new string(PlatformClassLoader<IBasicFileInfo>.LoadImplementor(a).Format(info).Where(Char.IsDigit).ToArray()), out var filefilever)
                    && uint.TryParse(a.VersionNumber, out var appfilever)
                    && filefilever > appfilever) {
                    return result;
                }
            }
            catch (Exception e) {
                Logger.LogException(e);
            }

            try {
                // The temp name reuses the family file's name; if an old copy cannot be deleted, a
                // GUID name is used instead.
                string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(fileName) + EncodedStrings.Table.Get(249336));
                if (File.Exists(tempfile)) {
                    try {
                        File.Delete(tempfile);
                    }
                    catch {
                        tempfile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + EncodedStrings.Table.Get(249336));
                    }
                }

                a.ExtractPartAtomFromFamilyFile(fileName, tempfile);

                var atomdoc = new XmlDocument();
                atomdoc.Load(tempfile);

                // Each node found by the outer query is searched with the inner query, and the
                // inner XML of every match becomes one name.
                foreach (var nsmgrnode in atomdoc.SelectNodes(EncodedStrings.Table.Get(249348))) {
                    foreach (XmlNode famtypenode in ((XmlNode)nsmgrnode).SelectNodes(EncodedStrings.Table.Get(249404))) {
                        result.Add(famtypenode.InnerXml);
                    }
                }
                // A family that lists no types still yields one entry: its file name without
                // extension.
                if (result.Count < 1) {
                    result.Add(Path.GetFileNameWithoutExtension(fileName));
                }
            }
            catch (Exception e) {
                Logger.LogException(e);
            }
            if (result.Count > 0) {
                return result;
            }

            // Reached only when the part-atom stage produced no names.
            Document doc = null;
            try {
                if (!File.Exists(fileName)) {
                    return result;
                }
                doc = a.OpenDocumentFile(fileName);
                if ((doc is null) || !doc.IsFamilyDocument) {
                    return result;
                }

                foreach (var ft in doc.FamilyManager.Types.OfType<FamilyType>()) {
                    if (!string.IsNullOrWhiteSpace(ft.Name)) {
                        result.Add(ft.Name);
                    }
                }
                if (result.Count < 1) {
                    result.Add(Path.GetFileNameWithoutExtension(fileName));
                }
            }
            catch (Exception e) {
                Logger.LogException(e);
            }
            finally {
                // Close(false) discards changes and runs even after an exception.
                if (doc != null) {
                    doc.Close(false);
                }
            }
            // The list may be empty but is never null, because failures are logged, not thrown.
            return result;
        }
    }
}

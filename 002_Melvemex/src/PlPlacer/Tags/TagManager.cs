using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using RevitModelTools;
using Melvemex.Platform.Container;
using Melvemex.PlPlacer.UIClient.BL;

namespace PlPlacer.Tags
{
    /// <summary>
    /// Tags the bendable pipes (flexible pipes) seen in the active view of the document the current
    /// command registered: each kind of tag is a tag family of its own, taken from the document or
    /// loaded from the tag package folder, and a pipe that already carries a tag of that type in
    /// the view (TagsOfTypeInView) gets no second one.
    /// </summary>
    public class TagManager : ITagManager
    {
        /// <summary>Family name of the tag that shows the bend size of a bendable pipe (not in the tree: the placeholder of its key).</summary>
        public static readonly string BendSizeTagFamilyName = HiddenStrings.Placeholder.Key("TagManager.BendSizeTagFamilyName");

        /// <summary>Family name of the tag that shows the pipe size of a bendable pipe (not in the tree: the placeholder of its key).</summary>
        public static readonly string PipeSizeTagFamilyName = HiddenStrings.Placeholder.Key("TagManager.PipeSizeTagFamilyName");

        public bool CreateBendableBendSizeTags() => CreateTags(BendSizeTagFamilyName);

        public bool CreateBendablePipeSizeTags() => CreateTags(PipeSizeTagFamilyName);

        /// <summary>True when every bendable pipe in the view carries the tag afterwards; false when the tag family is missing or a tag could not be made.</summary>
        private static bool CreateTags(string tagFamilyName)
        {
            Document document = ServiceRegistry.Instance().Resolve<Document>(ContainerKeys.Default);
            View view = document.ActiveView;
            if (view == null)
            {
                return false;
            }

            using (Transaction transaction = new Transaction(document, tagFamilyName))
            {
                if (transaction.Start() != TransactionStatus.Started)
                {
                    return false;
                }

                try
                {
                    FamilySymbol tagType = FindTagType(document, tagFamilyName) ?? LoadTagType(document, tagFamilyName);
                    if (tagType == null)
                    {
                        transaction.RollBack();
                        return false;
                    }

                    TagsOfTypeInView tagged = new TagsOfTypeInView(document, view, tagType.Id);
                    foreach (Element pipe in new FilteredElementCollector(document, view.Id).OfClass(typeof(FlexPipe)).ToList())
                    {
                        if (!tagged.Contains(pipe.Id))
                        {
                            IndependentTag.Create(document, tagType.Id, view.Id, new Reference(pipe), false, TagOrientation.Horizontal, GetTagPoint(pipe));
                        }
                    }
                }
                catch (Exception)
                {
                    transaction.RollBack();
                    return false;
                }

                return transaction.Commit() == TransactionStatus.Committed;
            }
        }

        private static FamilySymbol FindTagType(Document document, string tagFamilyName) =>
            new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .FirstOrDefault(symbol => string.Equals(symbol.FamilyName, tagFamilyName, StringComparison.OrdinalIgnoreCase));

        /// <summary>Loads the tag family file of that name from the tag package folder, when the folder exists.</summary>
        private static FamilySymbol LoadTagType(Document document, string tagFamilyName)
        {
            string packagePath = new PackageService().GetTagPackagePath();
            if (!Directory.Exists(packagePath) || !document.LoadFamily(Path.Combine(packagePath, tagFamilyName + ".rfa")))
            {
                return null;
            }
            return FindTagType(document, tagFamilyName);
        }

        /// <summary>The middle of the pipe's curve; a pipe without one is tagged at the origin.</summary>
        private static XYZ GetTagPoint(Element pipe)
        {
            Curve curve = (pipe.Location as LocationCurve)?.Curve;
            return curve == null ? XYZ.Zero : (curve.GetEndPoint(0) + curve.GetEndPoint(1)) / 2;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Platform.Container;
using Melvemex.PlPlacer.BusinessLayer;
using Melvemex.PlPlacer.BusinessLayer.Interfaces;
using PlPlacer.Tags;
using Xunit;
using View = Autodesk.Revit.DB.View;

namespace Melvemex.Tests
{
    /// <summary>The main form's menus: tags, settings and cache, through their view models and services.</summary>
    [Collection("ServiceRegistry")]
    public class MenuServicesTests
    {
        /// <summary>A project whose active view shows two bendable pipes, one of them already carrying a pipe-size tag.</summary>
        private static (Document Document, FlexPipe Untagged, FlexPipe Tagged) Project()
        {
            Document document = new Document();
            View view = new View(document) { Name = "Level 1" };
            document.ActiveView = view;
            FamilySymbol pipeSizeTag = new FamilySymbol(document) { FamilyName = TagManager.PipeSizeTagFamilyName };
            FlexPipe untagged = new FlexPipe(document) { Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)) } };
            FlexPipe tagged = new FlexPipe(document);
            using (Transaction transaction = new Transaction(document, "setup"))
            {
                transaction.Start();
                IndependentTag.Create(document, pipeSizeTag.Id, view.Id, new Reference(tagged), false, TagOrientation.Horizontal, XYZ.Zero);
                transaction.Commit();
            }
            return (document, untagged, tagged);
        }

        /// <summary>The tag manager as the tags dialog reaches it, with the command's document registered.</summary>
        private static ITagManager TagManagerFor(Document document)
        {
            ServiceRegistry.Instance.Register(ContainerKeys.Default, typeof(Document), document);
            ServiceRegistry.Instance.Register(ContainerKeys.Default, typeof(ITagManager), new TagManager());
            return global::PlPlacer.Services.ServiceLocator.GetDefault().GetService<ITagManager>(ContainerKeys.Default);
        }

        private static List<IndependentTag> Tags(Document document) =>
            new FilteredElementCollector(document).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().ToList();

        // The tags dialog's combined report (TagsViewModel.Create) names WPF's message-box types, so it
        // is followed through the code: a false from the tag manager gives the "failed" text first.
        [Fact]
        public void PipeSizeTags_AreCreatedForTheBendablePipesOfTheView_ThatHaveNone()
        {
            var project = Project();

            Assert.True(TagManagerFor(project.Document).CreateBendablePipeSizeTags());

            Assert.Equal(new[] { project.Tagged.Id, project.Untagged.Id }, Tags(project.Document).Select(t => t.TaggedLocalElementId));
            Assert.True(new XYZ(5, 0, 0).IsAlmostEqualTo(Tags(project.Document)[1].TagHeadPosition));
            Assert.Equal(project.Document.ActiveView.Id, Tags(project.Document)[1].OwnerViewId);
        }

        [Fact]
        public void AMissingTagFamily_FailsThatKind_AndCreatesNothing()
        {
            var project = Project();

            Assert.False(TagManagerFor(project.Document).CreateBendableBendSizeTags());

            Assert.Single(Tags(project.Document));
            Assert.False(project.Document.IsModifiable);
        }

        [Fact]
        public void ClearingTheCache_EmptiesTheDownloadStore_ReadOnlyFilesIncluded()
        {
            CacheManager cache = new CacheManager();
            string store = Path.Combine(cache.CacheFolder, "store");
            Directory.CreateDirectory(store);
            string family = Path.Combine(store, "family.rfa");
            File.WriteAllText(family, "x");
            File.SetAttributes(family, FileAttributes.ReadOnly);
            File.WriteAllText(Path.Combine(cache.CacheFolder, "index"), "x");
            ServiceRegistry.Instance.Register(ContainerKeys.Default, typeof(ICacheManager), cache);

            Melvemex.UIPlPlacer.Client.AppContext.Current.ServiceProvider.GetRequiredService<ICacheManager>().ClearAsync().Wait();

            Assert.True(Directory.Exists(cache.CacheFolder));
            Assert.Empty(Directory.GetFileSystemEntries(cache.CacheFolder));
        }
    }
}

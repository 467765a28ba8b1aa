using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using LantaTix;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The family rebuild (LantaTix.ExecutionProcess): the source family's forms and their combinations are made again in the new document.</summary>
    public class FamilyRebuildTests
    {
        [Fact]
        public void FormsAreCopiedAndTheirCombinationIsMadeOfTheCopies()
        {
            var application = new Autodesk.Revit.ApplicationServices.Application();
            var source = new Document { IsFamilyDocument = true, Application = application, Title = "Source" };
            var solid = new GenericForm(source);
            var cut = new GenericForm(source) { IsSolid = false };
            using (var transaction = new Transaction(source, "forms"))
            {
                transaction.Start();
                var members = new CombinableElementArray();
                members.Append(solid);
                members.Append(cut);
                source.CombineElements(members);
                transaction.Commit();
            }
            string path = Path.Combine(Path.GetTempPath(), "rebuild-" + Guid.NewGuid().ToString("N") + ".rfa");
            source.SaveAs(path);
            var target = new Document { IsFamilyDocument = true, Application = application, Title = "Target" };

            try
            {
                using (var process = new ExecutionProcess(application, new FileInfo(path), target, false))
                {
                    process.Execute();
                    Assert.Empty(process.StringListRelated());
                }

                var forms = new FilteredElementCollector(target).OfClass(typeof(GenericForm)).Cast<GenericForm>().ToList();
                var combination = Assert.Single(new FilteredElementCollector(target).OfClass(typeof(GeomCombination)).Cast<GeomCombination>());
                Assert.Equal(2, forms.Count);
                Assert.Equal(forms.Select(form => form.Id.IntegerValue).OrderBy(id => id), combination.AllMembers.Select(member => member.Id.IntegerValue).OrderBy(id => id));
                Assert.Contains(forms, form => !form.IsSolid);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}

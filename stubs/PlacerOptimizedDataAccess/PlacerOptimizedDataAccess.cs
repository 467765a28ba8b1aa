// Plain stand-in for the vendor's optimized data-access library the TLO family loading handlers
// load families through (PlacerOptimizedDataAccess; not in the tree, no package serves it). Only the
// members the handlers call: templates by base family and module, families by name, the version
// check and the family-name analysis. Compiled into the add-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace PlacerOptimizedDataAccess
{
    /// <summary>Family templates, one file "&lt;base family&gt;.rft" per module folder under the template folder.</summary>
    public class TLOOptimizedTemplateAccess
    {
        readonly Autodesk.Revit.ApplicationServices.Application application;

        readonly string templateFolder;

        public TLOOptimizedTemplateAccess(Autodesk.Revit.ApplicationServices.Application application, string templateFolder)
        {
            this.application = application;
            this.templateFolder = templateFolder;
        }

        public Document CreateFamilyDocumentByTemplate(string baseFamilyName, string emcsModuleName, string checksum)
        {
            return application.NewFamilyDocument(Path.Combine(templateFolder, emcsModuleName, baseFamilyName + ".rft"));
        }
    }

    /// <summary>The families of the project document, by name.</summary>
    public class TLOOptimizedFamilyAccess
    {
        readonly Document document;

        public TLOOptimizedFamilyAccess(Document document)
        {
            this.document = document;
        }

        public Family FindFamilyByFamilyName(string familyName)
        {
            return new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>()
                .FirstOrDefault(family => string.Equals(family.Name, familyName, StringComparison.Ordinal));
        }
    }

    /// <summary>The families of the project document whose version was checked as current.</summary>
    public class TLOOptimizedVersionChecking
    {
        readonly TLOOptimizedFamilyAccess familyAccess;

        readonly HashSet<string> checkedFamilyNames;

        public TLOOptimizedVersionChecking(TLOOptimizedFamilyAccess familyAccess, IEnumerable<string> checkedFamilyNames)
        {
            this.familyAccess = familyAccess;
            this.checkedFamilyNames = new HashSet<string>(checkedFamilyNames, StringComparer.Ordinal);
        }

        public Family FindFamilyByFamilyName(string familyName)
        {
            return checkedFamilyNames.Contains(familyName) ? familyAccess.FindFamilyByFamilyName(familyName) : null;
        }
    }

    /// <summary>Checks a family name before its parameters are written.</summary>
    public class TLOOptimizedParameterNameAnalyzer
    {
        public void AnalyzeFamilyName(string familyName)
        {
            if (string.IsNullOrWhiteSpace(familyName))
            {
                throw new ArgumentException("The family name is empty.", nameof(familyName));
            }
        }
    }
}

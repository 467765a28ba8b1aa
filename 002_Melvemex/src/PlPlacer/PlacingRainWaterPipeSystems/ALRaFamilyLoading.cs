using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using ParameterMapping;
using PlPlacer.PlacingRainWaterPipeSystems;

namespace PlPlacer.Contracts
{
    // The four roles of a supplier's family manager (ALRaFamilyManaging).
    public interface IFamilyFinding
    {
        Family FindFamily(string familyName);

        FamilySymbol GetFamilySymbol(Family family, string strFamilySymbolName);

        FamilySymbol GetFirstFamilySymbol(Family family);
    }

    public interface IFamilyVersioning
    {
        bool IsFamilyOutdated(Family family, TLOFamilyVersionIdentification identification);

        void UpdateFamilyVersion(TLOFamilyDefinition familyDefinition, TLOFamilyVersionIdentification identification);
    }

    public interface IFamilyLoading
    {
        void LoadFamilies(List<Family> l);

        void RemoveFamily(ref Family family);
    }

    public interface IFamilyUsage
    {
        bool IsInUse(Family family);
    }
}

namespace Melvemex.Autorouting.TL
{
    /// <summary>The rain-water pipe system definition a supplier's family manager works for.</summary>
    public class TLOSaveRainWaterPipeSystemDefinition
    {
    }
}

namespace PlPlacer.Parameters
{
    /// <summary>Reads the values of the rain-water families' parameters.</summary>
    public class ALTLParameterReader
    {
        private readonly TLOSaveRainWaterPipeSystemDefinition systemDefinition;

        public ALTLParameterReader(TLOSaveRainWaterPipeSystemDefinition systemDefinition)
        {
            this.systemDefinition = systemDefinition;
        }

        /// <summary>
        /// The type's value of the parameter, found by its shared GUID first and by its name second;
        /// null when the type has no such parameter.
        /// </summary>
        public object GetParameterValue(FamilySymbol symbol, TLOParameterDefinition parameterDefinition)
        {
            ALTLRainWaterPipeParameter shared = ALTLRainWaterPipeParameter.Create(parameterDefinition);
            Parameter parameter = shared != null ? shared.GetParameter(symbol) : symbol.LookupParameter(parameterDefinition.Name);
            return parameter?.GetValue();
        }
    }
}

namespace PlPlacer.Utilities
{
    public static class DateParsing
    {
        /// <summary>A product-line date as the parameters hold it (invariant culture).</summary>
        public static DateTime ParseDate(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}

namespace PlPlacer.PlacingRainWaterPipeSystems
{
    /// <summary>Loads a supplier's families into one document, removes them, and keeps their versions.</summary>
    public class ALRaFamilyLoading
    {
        private readonly Document document;
        private readonly Dictionary<ElementId, DateTime?> familyVersions = new Dictionary<ElementId, DateTime?>();

        public ALRaFamilyLoading(Document document)
        {
            this.document = document;
        }

        /// <summary>Loads the families (from their own documents) into the document, overwriting a loaded version.</summary>
        public void LoadFamilies(List<Family> families)
        {
            foreach (Family family in families)
            {
                Document familyDocument = family.Document.IsFamilyDocument ? family.Document : family.Document.EditFamily(family);
                familyDocument.LoadFamily(document, FamilyLoadOptionsFactory.CreateAlways());
            }
        }

        public void RemoveFamily(Family family)
        {
            using (Transaction transaction = new Transaction(document, nameof(RemoveFamily)))
            {
                transaction.Start();
                document.Delete(family.Id);
                transaction.Commit();
            }
            familyVersions.Remove(family.Id);
        }

        /// <summary>Records the product-line date the family is now at.</summary>
        public void UpdateFamilyVersion(Family family, DateTime? productlineDate)
        {
            familyVersions[family.Id] = productlineDate;
        }
    }
}

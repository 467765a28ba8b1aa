using System;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using ParameterMapping;
using Xunit;

namespace Melvemex.Tests
{
    public class ParameterMappingTests
    {
        private static TLOParameterDefinition Definition(string name, Guid sharedGuid, string builtInName)
        {
            return new TLOParameterDefinition(Guid.NewGuid(), name, sharedGuid, builtInName, default(Melvemex.Revit.Utils.RevitDefinitions.ParameterGroup),
                default(Melvemex.Revit.Utils.RevitDefinitions.ParameterType), default(Melvemex.MepSchema.Enums.UnitType), default(Melvemex.Revit.Utils.RevitDefinitions.ParameterScope),
                default(Melvemex.MepSchema.Enums.ParameterValueColumnPlacement));
        }

        [Fact]
        public void Factory_TriesBuiltInThenSharedParameterThenName()
        {
            ParameterAccessorFactory factory = new ParameterAccessorFactory();
            Guid shared = Guid.NewGuid();

            Assert.IsType<BuiltInParameterAccessor>(factory.Create(Definition("Diameter", shared, "RBS_PIPE_DIAMETER_PARAM")));
            // Numeric strings and INVALID parse as enum values but are not usable built-in parameters.
            Assert.IsType<MepSchemaParameterAccessor>(factory.Create(Definition("Diameter", shared, "12")));
            Assert.IsType<NamedParameterAccessor>(factory.Create(Definition("Diameter", Guid.Empty, "INVALID")));
            Assert.Null(factory.Create(Definition(" ", Guid.Empty, null)));

            ParameterAccessor builtIn = (ParameterAccessor)factory.Create(Definition("Diameter", Guid.Empty, "RBS_PIPE_DIAMETER_PARAM"));
            Assert.IsType<NamedParameterAccessor>(ParameterAccessorFactory.GetFallback(builtIn));
            Assert.Null(ParameterAccessorFactory.GetFallback((ParameterAccessor)factory.Create(Definition("Diameter", Guid.Empty, null))));
        }

        [Fact]
        public void Extensions_ResolveOnInstanceAndFamilyDocument()
        {
            Guid shared = Guid.NewGuid();
            FamilyInstance instance = new FamilyInstance();
            Parameter byGuid = new Parameter(new ExternalDefinition { Name = "Length", GUID = shared }, StorageType.Double);
            byGuid.Set(2.5);
            instance.Parameters.Insert(byGuid);

            Assert.Same(byGuid, Definition("Length", shared, null).GetInstanceParameter(instance));
            Assert.Equal(2.5, byGuid.GetValue());
            Assert.Throws<ArgumentException>(() => Definition("Length", shared, null).GetFamilyParameter(new Document()));
            Assert.Throws<Exception>(() => Definition("", Guid.Empty, null).GetInstanceParameter(instance));
        }
    }
}

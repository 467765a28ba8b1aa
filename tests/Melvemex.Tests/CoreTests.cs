using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExceptionHandlers;
using ExceptionHandlingPolicies;
using ExceptionPolicyConfiguration;
using ExceptionManagement;
using RevitModelTools;
using Melvemex.Core.Runtime;
using Melvemex.ErrorHandler;
using Melvemex.ErrorHandler.Utils;
using Xunit;
using RevitDB = Autodesk.Revit.DB;

namespace Melvemex.Tests
{
    /// <summary>The core shared layer: keyed registry, commands, exception policy, logging.</summary>
    public class CoreTests
    {
        [Fact]
        public void TheExceptionPolicyConfiguratorRefusesAZeroWindowHandle()
        {
            // Configure's policy entries need the branding, whose WPF logo can't load here: only this refusal, which
            // comes first, is reached. Without it Configure would go on to the branding lookup and fail otherwise.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ExceptionPolicyConfigurator().Configure("2023", IntPtr.Zero));
        }

        [Fact]
        public void LoggerAtErrorLevelDropsInfoAndKeepsErrors()
        {
            var logFile = Path.Combine(Path.GetTempPath(), "Melvemex.Tests", Guid.NewGuid() + ".log");
            LogManager.Initialize(logFile, Melvemex.Logger.Level.Error);
            var memory = new log4net.Appender.MemoryAppender();
            ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.AddAppender(memory);
            try
            {
                Log.Info("CoreTests", "info message");
                Log.Error("CoreTests", "error message");

                var events = memory.GetEvents();
                Assert.Equal(new[] { log4net.Core.Level.Error }, events.Select(e => e.Level));
                Assert.Contains("error message", events[0].RenderedMessage);
            }
            finally
            {
                ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.RemoveAppender(memory);
            }
        }

        [Fact]
        public void ElementsWithTheSameIdInTwoDocumentsDiffer()
        {
            var first = new RevitDB.Element(new RevitDB.Document());
            var second = new RevitDB.Element(new RevitDB.Document());
            var comparer = ElementIdComparer<RevitDB.Element>.Instance;

            Assert.Equal(first.Id, second.Id);
            Assert.False(comparer.Equals(first, second));
            Assert.True(comparer.Equals(first, first.Document.GetElement(first.Id)));
        }

        [Fact]
        public void DefinitionIsBuiltInSharedOrExternalByItsBuiltInParameter()
        {
            var builtIn = new RevitDB.InternalDefinition { BuiltInParameter = RevitDB.BuiltInParameter.CLIENT_NAME };
            var shared = new RevitDB.InternalDefinition();
            var external = new RevitDB.ExternalDefinition();

            Assert.Equal(new[] { true, false, false }, new RevitDB.Definition[] { builtIn, shared, external }.Select(d => d.IsBuiltInParameter()));
            Assert.Equal(new[] { false, true, false }, new RevitDB.Definition[] { builtIn, shared, external }.Select(d => d.IsSharedParameter()));
            Assert.True(external.IsExternalDefinition());
        }

        [Fact]
        public void ExistingFamilyParameterIsFoundOnlyAsTheFamilysOwnParameter()
        {
            var width = new ExistingFamilyParameter(new ParameterIdentification("Width"), true,
                RevitDB.BuiltInParameterGroup.INVALID, RevitDB.ParameterType.Length, null, false);
            var ownFamily = new RevitDB.FamilyManager();
            var own = ownFamily.AddParameter("Width", RevitDB.BuiltInParameterGroup.INVALID, RevitDB.ParameterType.Length, true);
            var sharedFamily = new RevitDB.FamilyManager();
            sharedFamily.Parameters.Insert(new RevitDB.FamilyParameter(new RevitDB.ExternalDefinition { Name = "Width" }, RevitDB.StorageType.Double, true));

            Assert.Same(own, width.GetFamilyParameter(ownFamily));
            Assert.Null(width.GetFamilyParameter(sharedFamily));
        }

        [Fact]
        public void StandardHandlerInThePolicyLogsTheExceptionAsAnError()
        {
            var policy = "CoreTests." + Guid.NewGuid();
            ExceptionPolicies.RegisterPolicy(new ExceptionPolicy(policy, new[]
            {
                Entry(typeof(Exception), PostHandlingAction.None, new MelvemexStandardHandler())
            }));
            LogManager.Initialize(Path.Combine(Path.GetTempPath(), "Melvemex.Tests", Guid.NewGuid() + ".log"), Melvemex.Logger.Level.Error);
            var memory = new log4net.Appender.MemoryAppender();
            ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.AddAppender(memory);
            try
            {
                ExceptionPolicies.HandleException(policy, new TimeoutException("no answer"));

                var logged = Assert.Single(memory.GetEvents());
                Assert.Equal(log4net.Core.Level.Error, logged.Level);
                Assert.Contains("System.TimeoutException: no answer", logged.RenderedMessage);
            }
            finally
            {
                ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.RemoveAppender(memory);
            }
        }

        [Fact]
        public void SpaceBottomIsItsLevelElevationPlusBaseOffsetInMillimetres()
        {
            var document = new RevitDB.Document();
            var level = new RevitDB.Level(document) { Elevation = 10 };
            var space = new RevitDB.Mechanical.Space(document) { LevelId = level.Id, BaseOffset = 0.5 };

            Assert.Equal(3200.4, space.GetBaseElevation(), 6);
        }

        [Fact]
        public void TextNoteColourIsStoredAsTheIntegerItIsReadBackFrom()
        {
            var textType = new RevitDB.TextNoteType(new RevitDB.Document());
            textType.Parameters.Insert(new RevitDB.Parameter(
                new RevitDB.InternalDefinition { BuiltInParameter = unchecked((RevitDB.BuiltInParameter)(-1006304)) }, RevitDB.StorageType.Integer));

            textType.SetColor(new RevitDB.Color(10, 20, 30), Melvemex.MiriNor.Shared.Revit.BL.General.NewTransaction.Yes);
            var colour = textType.GetColor();

            Assert.Equal(new byte[] { 10, 20, 30 }, new[] { colour.Red, colour.Green, colour.Blue });
        }

        [Fact]
        public void BuiltInParameterDifferenceIsAnIdentificationNotADefinitionDifference()
        {
            var builtIn = ParameterExistenceItem.FromExistence(Melvemex.MiriNor.Shared.Revit.BL.General.EParameterExistence.Differs_IsBuiltInParameter);

            Assert.True(builtIn.DiffersInIdentification());
            Assert.True(builtIn.DiffersInBuiltInParameter());
            Assert.False(builtIn.DiffersInDefinition());
            Assert.Null(ParameterExistenceItem.FromExistence(Melvemex.MiriNor.Shared.Revit.BL.General.EParameterExistence.None));
        }

        [Fact]
        public void SharedParameterDefinitionIsFoundByGuidInAnyGroup()
        {
            var wanted = new RevitDB.ExternalDefinition { Name = "Width", GUID = Guid.NewGuid() };
            var file = new RevitDB.DefinitionFile();
            file.Groups.Add(new RevitDB.DefinitionGroup { Name = "First" });
            file.Groups.Add(new RevitDB.DefinitionGroup { Name = "Second" });
            file.Groups[0].Definitions.Add(new RevitDB.ExternalDefinition { Name = "Height", GUID = Guid.NewGuid() });
            file.Groups[1].Definitions.Add(wanted);

            Assert.Same(wanted, file.FindDefinitionByGuid(wanted.GUID));
            Assert.Null(file.FindDefinitionByName("Depth"));
        }

        private static ExceptionPolicyEntry Entry(Type type, PostHandlingAction action, IPolicyExceptionHandler handler)
        {
            return new ExceptionPolicyEntry(type, action, new[] { handler });
        }
    }
}

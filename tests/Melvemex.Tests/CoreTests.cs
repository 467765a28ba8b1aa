using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF;
using Commands;
using FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH;
using GODMAHOHMBECIBBFIGNBPAJLHDBOAKDCAIEH;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM;
using KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML;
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
        public void RegistrationUnderKeyIsResolvedByTheReadableRegistry()
        {
            var key = "CoreTests." + Guid.NewGuid();
            var handler = new MelvemexStandardHandler();

            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()
                .HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(IExceptionHandler), handler);

            Assert.Same(handler, ServiceRegistry.GetInstance().Resolve<IExceptionHandler>(key));
        }

        [Fact]
        public void ResolveUnderAnotherKeyFails()
        {
            var key = "CoreTests." + Guid.NewGuid();
            ServiceRegistry.Instance.Register(key, typeof(IExceptionHandler), new MelvemexStandardHandler());

            Assert.Throws<KeyNotFoundException>(() =>
                JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()
                    .CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<IExceptionHandler>(key + ".other"));
        }

        [Fact]
        public void RelayCommandRunsWithParameterOnlyWhenAllowed()
        {
            var allowed = false;
            object received = null;
            var command = new RelayCommand(p => received = p, () => allowed);

            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            command.Execute(42);
            Assert.Equal(42, received);
        }

        [Fact]
        public void PolicySendsExceptionToEntryOfNearestBaseType()
        {
            var reached = new List<string>();
            var policy = "CoreTests." + Guid.NewGuid();
            NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.MNLMFHIFOHLNLMFNPANDKMOFFNHBEKJLJMOL(new FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC(policy, new[]
            {
                Entry(typeof(ArgumentException), PostHandlingAction.None, new AsyncExceptionHandler(e => reached.Add("argument"))),
                Entry(typeof(Exception), PostHandlingAction.None, new AsyncExceptionHandler(e => reached.Add("any")))
            }));

            Assert.False(NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(policy, new ArgumentNullException("x")));
            NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(policy, new InvalidOperationException());

            Assert.Equal(new[] { "argument", "any" }, reached);
        }

        [Fact]
        public void NotifyRethrowTellsCallerToRethrow()
        {
            var policy = "CoreTests." + Guid.NewGuid();
            NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.MNLMFHIFOHLNLMFNPANDKMOFFNHBEKJLJMOL(new FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC(policy, new[]
            {
                Entry(typeof(Exception), PostHandlingAction.NotifyRethrow, new AsyncExceptionHandler(e => { }))
            }));

            Assert.True(NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(policy, new TimeoutException()));
        }

        [Fact]
        public void ThrowNewExceptionThrowsWhatTheHandlersReturn()
        {
            var policy = "CoreTests." + Guid.NewGuid();
            var replacement = new InvalidOperationException("replacement");
            NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.MNLMFHIFOHLNLMFNPANDKMOFFNHBEKJLJMOL(new FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC(policy, new[]
            {
                Entry(typeof(Exception), PostHandlingAction.ThrowNewException, new Replacing(replacement))
            }));

            var thrown = Assert.Throws<InvalidOperationException>(() =>
                NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(policy, new TimeoutException()));
            Assert.Same(replacement, thrown);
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

        private static EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA Entry(Type type, PostHandlingAction action, DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC handler)
        {
            return new EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(type, action, new[] { handler });
        }

        private sealed class Replacing : IExceptionHandler
        {
            private readonly Exception _replacement;

            public Replacing(Exception replacement)
            {
                _replacement = replacement;
            }

            public Exception HandleException(Exception exception, Guid handlingInstanceId) => _replacement;
        }
    }
}

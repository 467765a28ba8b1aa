using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DaGeneral;
using DaGeneral.Exceptions;
using HmWpfExtensions;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The exception wrappers of DaGeneral (exception-policy handlers).</summary>
    public class ExceptionWrapperTests
    {
        private sealed class Messages : IMessageHandler
        {
            public string Text;
            public int? Count;
            public string HandleMessage() { return Text; }
            public string HandleMessage(int unsavedModifications) { Count = unsavedModifications; return Text; }
        }

        private sealed class Recorder : IExceptionHandler
        {
            public readonly List<Exception> Seen = new List<Exception>();
            public Exception HandleException(Exception exception, Guid id) { Seen.Add(exception); return new TimeoutException(); }
        }

        [Fact]
        public void UnsavedModifications_AreRewrittenWithTheCountMessage_OtherExceptionsPassUnchanged()
        {
            var messages = new Messages { Text = "3 changes not saved" };
            var wrapper = new HmArgumentExceptionWrapper(messages);
            var other = new InvalidOperationException("x");
            var unsaved = new HmUnsavedModificationsException(3);

            Assert.Same(other, wrapper.HandleException(other, Guid.NewGuid()));

            Exception result = wrapper.HandleException(unsaved, Guid.NewGuid());
            Assert.IsType<HmUnsavedModificationsException>(result);
            Assert.Equal("3 changes not saved", result.Message);
            Assert.Same(unsaved, result.InnerException);
            Assert.Equal(3, messages.Count);

            messages.Text = null;
            Assert.Equal(unsaved.Message, wrapper.HandleException(unsaved, Guid.NewGuid()).Message);
        }

        [Fact]
        public void MessageWrappers_CreateTheConfiguredType_WithTheHandlingIdInTheMessage()
        {
            var id = Guid.NewGuid();
            var messages = new Messages { Text = "failed, see {handlingInstanceID}" };
            var original = new Exception("original");

            Exception replaced = new HmMessageExceptionWrapper(messages, typeof(ApplicationException)).HandleException(original, id);
            Assert.IsType<ApplicationException>(replaced);
            Assert.Equal("failed, see " + id.ToString("D"), replaced.Message);
            Assert.Null(replaced.InnerException);

            Exception wrapped = new HmInvalidOperationExceptionWrapper(messages, typeof(InvalidOperationException)).HandleException(original, id);
            Assert.IsType<InvalidOperationException>(wrapped);
            Assert.Same(original, wrapped.InnerException);
        }

        [Fact]
        public void DelayedShutdownWrapper_PassesAtMostTheLimitToItsHandler()
        {
            var inner = new Recorder();
            int limit = HmDelayedShutdownExceptionHandlerWrapper.ExceptionLimit;
            using (var wrapper = new HmDelayedShutdownExceptionHandlerWrapper(inner))
            {
                try
                {
                    HmDelayedShutdownExceptionHandlerWrapper.ExceptionLimit = 2;
                    var third = new Exception("third");
                    Assert.IsType<TimeoutException>(wrapper.HandleException(new Exception("first"), Guid.NewGuid()));
                    Assert.IsType<TimeoutException>(wrapper.HandleException(new Exception("second"), Guid.NewGuid()));
                    Assert.Same(third, wrapper.HandleException(third, Guid.NewGuid()));
                    Assert.Equal(2, inner.Seen.Count);
                }
                finally
                {
                    HmDelayedShutdownExceptionHandlerWrapper.ExceptionLimit = limit;
                }
            }
        }

        [Fact]
        public void ExceptionHandlerWrapper_SavesTheExceptionChain_AndASaveFailureIsSwallowed()
        {
            string saved = null;
            var exception = new InvalidOperationException("outer", new ArgumentException("inner"));

            Assert.Same(exception, new HmExceptionHandlerWrapper(text => saved = text).HandleException(exception, Guid.NewGuid()));
            Assert.StartsWith("# Exception (", saved);
            Assert.Contains("outer", saved);
            Assert.Contains("inner", saved);

            var failing = new HmExceptionHandlerWrapper(text => { throw new System.IO.IOException(); });
            Assert.Same(exception, failing.HandleException(exception, Guid.NewGuid()));
        }

        private sealed class ReportService : DelegatingHandler
        {
            public byte[] Body;
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Body = await request.Content.ReadAsByteArrayAsync();
                return new HttpResponseMessage(System.Net.HttpStatusCode.OK);
            }
        }

        [Fact]
        public void ACrashReportPostsItsZipAsAPartOfItsOwn_UnderTheReportField()
        {
            var service = new ReportService();
            new Melvemex.ErrorHandler.Handlers.ErrataGardenHandler("App", "1.0", null, null, service).HandleException(new Exception("x"), Guid.NewGuid());

            string body = Encoding.GetEncoding(28591).GetString(service.Body);
            string boundary = body.Substring(0, body.IndexOf("\r\n"));
            Assert.Contains("\r\n" + boundary + "\r\nContent-Disposition: form-data; name=\"ERRORREPORT\"; filename=", body);
            // the zip ends with its end record (no comment), then the closing marker on a line of its own
            int zipEnd = body.IndexOf("PK\u0005\u0006") + 22;
            Assert.StartsWith("\r\n" + boundary + "--\r\n", body.Substring(zipEnd));
        }
    }
}

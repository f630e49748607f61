/*
 * Exercises RestClient against a LocalServer whose handler decodes what the client sent and
 * answers with an XML-serialized Note. The tests cover a synchronous POST, asynchronous GET and
 * DELETE with a callback, and chunked download and upload with a progress callback that can
 * cancel. Both ends use the same XML namespace, so elements written by one side are found by the
 * other.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xunit;

namespace Alrinor.Common.Web.Tests
{
    /// <summary>
    /// XmlSerializer needs a public type with a parameterless constructor and settable properties.
    /// </summary>
    public class Note
    {
        public string Text { get; set; }
        public int Count { get; set; }
    }

    public class RestClientTests
    {
        private const string Ns = "urn:test";

        /// <summary>
        /// Serializes the note in the shared namespace as the server's reply body.
        /// </summary>
        private static byte[] Reply(Note note)
        {
            var body = new MemoryStream();
            new XmlSerializer(typeof(Note), Ns).Serialize(body, note);
            return body.ToArray();
        }

        [Fact]
        public void PostSyncSendsTheObjectAsXmlAndParsesTheReply()
        {
            string seen = null;
            using (var server = new LocalServer(request =>
            {
                var sent = (Note)new XmlSerializer(typeof(Note), Ns).Deserialize(request.InputStream);
                // Records method, path and content type so the test can check the request the
                // client built.
                seen = request.HttpMethod + " " + request.Url.PathAndQuery + " " + request.ContentType;
                // The reply differs from the request (upper case, count plus one), which proves
                // the client parsed the server's answer and did not echo its own object.
                return Reply(new Note { Text = sent.Text.ToUpperInvariant(), Count = sent.Count + 1 });
            }))
            {
                IRestClient client = new RestClient();
                var reply = (Note)client.PostSync(server.Address, "notes/7", new Note { Text = "abc", Count = 1 }, new RestXmlSerializer(Ns, typeof(Note), typeof(Note)));

                Assert.Equal("POST /notes/7 application/xml", seen);
                Assert.Equal("ABC", reply.Text);
                Assert.Equal(2, reply.Count);
            }
        }

        [Fact]
        public async Task AsyncCallsDeliverTheResultOrTheHttpErrorToTheCallback()
        {
            using (var server = new LocalServer(request =>
                request.Url.AbsolutePath == "/ok" ? Reply(new Note { Text = "fine" }) : throw new InvalidOperationException()))
            {
                IRestClient client = new RestClient();
                var serializer = new RestXmlSerializer(Ns, null, typeof(Note));

                var ok = new TaskCompletionSource<object>();
                // The callback gets either the parsed object or an exception; the
                // TaskCompletionSource turns it into something the test can await.
                Assert.True(client.GetAsync(server.Address, "ok", null, serializer, (o, e) => { if (e != null) ok.SetException(e); else ok.SetResult(o); }));
                Assert.Equal("fine", ((Note)await ok.Task).Text);

                var failed = new TaskCompletionSource<Exception>();
                Assert.True(client.DeleteAsync(server.Address, "broken", null, serializer, (o, e) => failed.SetResult(e)));
                // The 500 reply reaches the callback as a WebException whose response still
                // carries the HTTP status.
                var error = Assert.IsType<WebException>(await failed.Task);
                Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
            }
        }

        [Fact]
        public void DownloadStreamCopiesTheBodyAndStopsWhenTheCallbackCancels()
        {
            // 5000 bytes whose values run 0 to 255 and repeat, so a wrong offset or a missing
            // chunk changes the content.
            var body = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            using (var server = new LocalServer(request =>
body))
            {
                var target = new MemoryStream();
                long last = 0;
                // The callback gets the running byte count; with all 5000 bytes copied, its last
                // value is 5000, and returning true keeps the transfer going.
                Assert.True(RestClient.GetSyncDownloadStream(server.Address, "file", target, 0, n => { last = n; return true; }));
                Assert.Equal(body, target.ToArray());
                Assert.Equal(5000, last);

                var partial = new MemoryStream();
                // With 1024-byte chunks and a callback that returns false at once, the copy stops
                // after the first chunk, so between 1 and 1024 bytes arrive, and the call still
                // reports true.
                Assert.True(RestClient.GetSyncDownloadStream(server.Address, "file", partial, 1024, n => false));
                Assert.InRange(partial.Length, 1, 1024);
            }
        }

        [Fact]
        public void UploadStreamSendsEveryByteAndParsesTheReply()
        {
            // Multiplying by 7 and truncating to a byte gives a varied pattern; 3000 bytes in
            // 1024-byte chunks means 1024, 1024 and 952.
            var data = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            byte[] received = null;
            using (var server = new LocalServer(request =>
            {
                received = LocalServer.ReadBody(request);
                return Reply(new Note { Count = received.Length });
            }))
            {
                var reply = (Note)RestClient.PostSyncUploadStream(server.Address, "up", new MemoryStream(data), 1024, null, new RestXmlSerializer(Ns, null, typeof(Note)));

                Assert.Equal(data, received);
                Assert.Equal(3000, reply.Count);
                // A callback that cancels makes the upload return null instead of a parsed reply.
                Assert.Null(RestClient.PostSyncUploadStream(server.Address, "up", new MemoryStream(data), 1024, n => false, null));
            }
        }
    }
}

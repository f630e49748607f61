/*
 * Runs the web service's controllers in memory and checks the status codes and bodies they return.
 * Each test opens a temporary workspace, builds a TestServer from the service's Startup inside it,
 * and sends JSON through clients made from that server. Most tests first create a project in the
 * active session, write an empty file at its path, and open it through the Documents/open route.
 * The text that route returns is the document id, which the later routes put into their paths.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using Alrinor.Sprout.Operations.Tests;
using Alrinor.Sprout.Service.WebApi.Hosting;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Xunit;

namespace Alrinor.Sprout.Service.WebApi.Tests
{
    /// <summary>
    /// The web API's controllers hosted in-process by the part's own Startup (ASP.NET Core 2.x on Mono answers no socket).
    /// </summary>
    public class WebApiTests
    {
        /// <summary>
        /// Blocking on Result means each request has finished before the next assertion runs. A new
        /// client is made for each call, and the body is sent as UTF-8 with the application/json
        /// content type.
        /// </summary>
        static HttpResponseMessage Post(TestServer server, string path, string json) =>
            server.CreateClient().PostAsync(path, new StringContent(json, Encoding.UTF8, "application/json")).Result;

        [Fact]
        public void DiagnosticsEchoesTheItem()
        {
            // The server is the inner using, so it is disposed before the workspace around it.
            using (new Operations.Tests.Workspace())
            using (var server = new TestServer(new WebHostBuilder().UseStartup<Startup>()))
            {
                var response = Post(server, "/api/v1/Diagnostics/Echo", "{\"a\":1}");

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("\"a\":1", response.Content.ReadAsStringAsync().Result);
                // Another API version is no route.
                Assert.Equal(HttpStatusCode.NotFound, Post(server, "/api/v2/Diagnostics/Echo", "{}").StatusCode);
            }
        }

        [Fact]
        public void OpeningDocumentsAnswersByFile()
        {
            using (new Operations.Tests.Workspace())
            using (var server = new TestServer(new WebHostBuilder().UseStartup<Startup>()))
            {
                // A fresh GUID in the name makes sure no file exists at this path.
                var missing = Path.Combine(Path.GetTempPath(), "missing-" + System.Guid.NewGuid().ToString("N") + ".db");
                // The body is a bare JSON string, so backslashes are doubled to survive JSON
                // unescaping: C:\Temp is sent as "C:\\Temp". A path that does not exist is
                // answered with NotFound.
                Assert.Equal(HttpStatusCode.NotFound, Post(server, "/api/v1/Documents/open", "\"" + missing.Replace("\\", "\\\\") + "\"").StatusCode);
                // A path made only of whitespace is answered with BadRequest rather than NotFound,
                // so the two refusals can be told apart.
                Assert.Equal(HttpStatusCode.BadRequest, Post(server, "/api/v1/Documents/open", "\" \"").StatusCode);

                // A project created in the session opens as a document with an id of its own.
                var file = Path.Combine(Path.GetTempPath(), "doc-" + System.Guid.NewGuid().ToString("N") + ".db");
                // Registering the project in the session comes first; the file itself is written
                // on the next line.
                Workspace.Session.SessionManager.Instance.ActiveSession.ProjectManager.Create(
                    new Dom.Project.ProjectMetadata { Name = "Doc" }, Dom.Project.StorageReference.CreateFromFilename(file));
                // Without a file on disk, the open would answer NotFound, as it did for the
                // missing path above.
                File.WriteAllBytes(file, new byte[0]);
                var opened = Post(server, "/api/v1/Documents/open", "\"" + file.Replace("\\", "\\\\") + "\"");
                Assert.Equal(HttpStatusCode.OK, opened.StatusCode);
                // A successful open returns a non-blank body, which is the id of the new document.
                Assert.False(string.IsNullOrWhiteSpace(opened.Content.ReadAsStringAsync().Result));
            }
        }

        [Fact]
        public void APreAnalysisRunsOnTheDocumentAndStoresItsResult()
        {
            using (new Operations.Tests.Workspace())
            using (var server = new TestServer(new WebHostBuilder().UseStartup<Startup>()))
            {
                var file = Path.Combine(Path.GetTempPath(), "adj-" + System.Guid.NewGuid().ToString("N") + ".db");
                Workspace.Session.SessionManager.Instance.ActiveSession.ProjectManager.Create(
                    new Dom.Project.ProjectMetadata { Name = "Adj" }, Dom.Project.StorageReference.CreateFromFilename(file));
                File.WriteAllBytes(file, new byte[0]);
                // The id comes back as a JSON string, so Trim('"') removes the quotes: "\"abc\""
                // becomes abc.
                var id = Post(server, "/api/v1/Documents/open", "\"" + file.Replace("\\", "\\\\") + "\"").Content.ReadAsStringAsync().Result.Trim('"');

                // The document id is part of the processing route, so this pre-analysis runs on
                // the project opened just above.
                var response = Post(server, "/api/v1/Documents/" + id + "/Processing/adjustment/Preanalysis", "{}");

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("Latest pre-analysis", response.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void AnExpressionOnTheDocumentsNamesOnlyTheAllowedTypes()
        {
            using (new Operations.Tests.Workspace())
            using (var server = new TestServer(new WebHostBuilder().UseStartup<Startup>()))
            {
                var file = Path.Combine(Path.GetTempPath(), "expr-" + System.Guid.NewGuid().ToString("N") + ".db");
                Workspace.Session.SessionManager.Instance.ActiveSession.ProjectManager.Create(
                    new Dom.Project.ProjectMetadata { Name = "Expr" }, Dom.Project.StorageReference.CreateFromFilename(file));
                File.WriteAllBytes(file, new byte[0]);
                Post(server, "/api/v1/Documents/open", "\"" + file.Replace("\\", "\\\\") + "\"");
                // EscapeDataString keeps the quotes, spaces and => of the expression intact inside
                // the query string.
                HttpResponseMessage Get(string expr) => server.CreateClient().GetAsync("/api/v1/Documents?expr=" + System.Uri.EscapeDataString(expr)).Result;

                // A query on the data answers, reading the members of the documents, and a text holding the name of a denied type is left as it is.
                var query = Get("Where(p => \"Type\".Length == 4).Count()");
                Assert.Equal(HttpStatusCode.OK, query.StatusCode);
                // "Type".Length is 4, so the predicate is true for every document, and the count
                // equals the number of open documents. Only one was opened in this test, which
                // gives "1".
                Assert.Equal("1", query.Content.ReadAsStringAsync().Result);
                // The projection reads the project's metadata name, which was set to "Expr" when
                // the project was created.
                Assert.Equal("Expr", Get("Select(p => p.ProjectMetadata.Name).First()").Content.ReadAsStringAsync().Result);
                // A member of a denied framework type is refused: Delegate.Method, which hands out reflection's MethodInfo.
                Assert.Equal(HttpStatusCode.InternalServerError, Get("Select(p => new Func<int>(() => 1).Method.Name)").StatusCode);
            }
        }

        [Fact]
        public void LicensedCallsAreRefusedWithoutALicence()
        {
            using (new Operations.Tests.Workspace())
            using (var server = new TestServer(new WebHostBuilder().UseStartup<Startup>()))
            {
                var file = Path.Combine(Path.GetTempPath(), "lic-" + System.Guid.NewGuid().ToString("N") + ".db");
                Workspace.Session.SessionManager.Instance.ActiveSession.ProjectManager.Create(
                    new Dom.Project.ProjectMetadata { Name = "Lic" }, Dom.Project.StorageReference.CreateFromFilename(file));
                File.WriteAllBytes(file, new byte[0]);
                var id = Post(server, "/api/v1/Documents/open", "\"" + file.Replace("\\", "\\\\") + "\"").Content.ReadAsStringAsync().Result.Trim('"');
                // This shared prefix ends with a slash, so each licensed route below is appended
                // straight after it.
                var data = "/api/v1/Documents/" + id + "/";

                // No licence in the session: the licence check refuses each call, by its own message (not a missing route).
                var query = server.CreateClient().GetAsync(data + "Data/Point?expr=" + System.Uri.EscapeDataString("Name == \"A\"")).Result;
                // The import body carries a single empty data source. Without a licence, the call
                // is refused before that source is used.
                var import = Post(server, data + "Data/Import/fs", "{\"DataSources\":[{}]}");
                var process = Post(server, data + "Processing/storeprocessingresult", "{}");
                // All three status codes are compared in one array, in the order query, import,
                // process.
                Assert.Equal(new[] { HttpStatusCode.Unauthorized, HttpStatusCode.Unauthorized, HttpStatusCode.Unauthorized }, new[] { query.StatusCode, import.StatusCode, process.StatusCode });
                // The data query gives a refusal message of its own, which names the verb and the
                // data type. The import and processing calls both give the generic licence
                // message.
                Assert.Contains("Cannot perform GET on Point", query.Content.ReadAsStringAsync().Result);
                Assert.Contains("No valid license found", import.Content.ReadAsStringAsync().Result);
                Assert.Contains("No valid license found", process.Content.ReadAsStringAsync().Result);
            }
        }
    }
}

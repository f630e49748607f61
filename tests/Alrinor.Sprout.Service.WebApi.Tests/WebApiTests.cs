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
        static HttpResponseMessage Post(TestServer server, string path, string json) =>
            server.CreateClient().PostAsync(path, new StringContent(json, Encoding.UTF8, "application/json")).Result;

        [Fact]
        public void DiagnosticsEchoesTheItem()
        {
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
                var missing = Path.Combine(Path.GetTempPath(), "missing-" + System.Guid.NewGuid().ToString("N") + ".db");
                Assert.Equal(HttpStatusCode.NotFound, Post(server, "/api/v1/Documents/open", "\"" + missing.Replace("\\", "\\\\") + "\"").StatusCode);
                Assert.Equal(HttpStatusCode.BadRequest, Post(server, "/api/v1/Documents/open", "\" \"").StatusCode);

                // A project created in the session opens as a document with an id of its own.
                var file = Path.Combine(Path.GetTempPath(), "doc-" + System.Guid.NewGuid().ToString("N") + ".db");
                Workspace.Session.SessionManager.Instance.ActiveSession.ProjectManager.Create(
                    new Dom.Project.ProjectMetadata { Name = "Doc" }, Dom.Project.StorageReference.CreateFromFilename(file));
                File.WriteAllBytes(file, new byte[0]);
                var opened = Post(server, "/api/v1/Documents/open", "\"" + file.Replace("\\", "\\\\") + "\"");
                Assert.Equal(HttpStatusCode.OK, opened.StatusCode);
                Assert.False(string.IsNullOrWhiteSpace(opened.Content.ReadAsStringAsync().Result));
            }
        }
    }
}

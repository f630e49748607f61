/*
 * Runs WebDAVClient against a LocalServer that imitates a DAV folder in a dictionary: PUT stores a
 * body, GET returns it, and PROPFIND answers with a multistatus listing. The tests cover
 * uploading, reading a file's size and downloading it again, listing a folder without its own
 * collection entry, and parsing a listing that uses a different namespace prefix.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Common.Web.WebDav;
using Xunit;

namespace Alrinor.Common.Web.Tests
{
    public class WebDAVClientTests
    {
        /// <summary>
        /// Builds one DAV response entry with display name, content length and resource type; only
        /// folders get the collection element in the resource type.
        /// </summary>
        private static string Prop(string name, long length, bool collection)
        {
            return "<a:response><a:propstat><a:prop><a:displayname>" + name + "</a:displayname><a:getcontentlength>" + length
                + "</a:getcontentlength><a:resourcetype>" + (collection ? "<a:collection/>" : "") + "</a:resourcetype></a:prop></a:propstat></a:response>";
        }

        /// <summary>In-memory WebDAV folder: PUT stores, GET returns, PROPFIND lists, as a DAV server answers.</summary>
        private static LocalServer DavFolder(Dictionary<string, byte[]> files)
        {
            return new LocalServer(request =>
            {
                // Strips "/dav/" so the rest is the file name; a request for the folder itself
                // leaves an empty name.
                var name = request.Url.AbsolutePath.Substring("/dav/".Length);
                switch (request.HttpMethod)
                {
                    case "PUT":
                        files[name] = LocalServer.ReadBody(request);
                        return new byte[0];
                    case "GET":
                        // An unknown name throws KeyNotFoundException, which the server answers
                        // with 500.
                        return files[name];
                    case "PROPFIND":
                        // An empty name lists the folder: a collection entry for "dav" followed by
                        // every file, much as a listing one level deep would look; a file name
                        // lists only that file.
                        var listed = name.Length == 0 ? files.Keys.ToList() : new List<string> { name };
                        return Encoding.UTF8.GetBytes("<a:multistatus xmlns:a=\"DAV:\">" + (name.Length == 0 ? Prop("dav", 0, true) : "")
                            + string.Concat(listed.Select(f => Prop(f, files[f].Length, false))) + "</a:multistatus>");
                }
                // Any other method is answered with 500.
                throw new InvalidDataException(request.HttpMethod);
            });
        }

        [Fact]
        public void PushedFileHasItsSizeAndDownloadsUnchanged()
        {
            var files = new Dictionary<string, byte[]>();
            var local = Path.GetTempFileName();
            File.WriteAllText(local, "survey points");
            using (var server = DavFolder(files))
            {
                var client = new WebDAVClient(new System.Uri(server.Address + "dav/"), "user", "secret", 10000, true, false, true);

                Assert.True(client.PushFile("points.txt", local));
                long size;
                Assert.True(client.GetFileSize("points.txt", out size));
                // "survey points" is 13 characters, written as 13 bytes, and the size comes back
                // through the getcontentlength of the PROPFIND reply.
                Assert.Equal(13, size);

                var copy = local + ".copy";
                Assert.True(client.DownloadFile("points.txt", copy));
                Assert.Equal("survey points", File.ReadAllText(copy));
                File.Delete(copy);
            }
            File.Delete(local);
        }

        [Fact]
        public void FileListLeavesOutFolders()
        {
            // The listing also holds the collection entry "dav", which must not appear among the
            // files.
            var files = new Dictionary<string, byte[]> { { "a.txt", new byte[3] }, { "b.txt", new byte[4] } };
            using (var server = DavFolder(files))
            {
                var client = new WebDAVClient(new System.Uri(server.Address + "dav/"), "user", "secret", 10000, true, false, true);
                List<string> list;
                Assert.True(client.GetFileListFromRemoteDir(out list));
                // Sorted first, because dictionary order is not part of what is checked.
                Assert.Equal(new[] { "a.txt", "b.txt" }, list.OrderBy(n => n));
            }
        }

        [Fact]
        public void FileListIsReadWhenServerUsesAnotherPrefix()
        {
            // Every request gets the same listing, with every "a:" changed to "D:"; names are
            // still found because they are matched in the "DAV:" namespace, whatever the prefix.
            using (var server = new LocalServer(request => Encoding.UTF8.GetBytes("<D:multistatus xmlns:D=\"DAV:\">"
                + (Prop("dav", 0, true) + Prop("a.txt", 3, false)).Replace("a:", "D:") + "</D:multistatus>")))
            {
                var client = new WebDAVClient(new System.Uri(server.Address + "dav/"), "user", "secret", 10000, true, false, true);
                List<string> list;
                Assert.True(client.GetFileListFromRemoteDir(out list));
                Assert.Equal(new[] { "a.txt" }, list);
            }
        }
    }
}

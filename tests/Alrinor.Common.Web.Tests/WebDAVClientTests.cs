/*
 * Tests the WebDAV client against local servers on 127.0.0.1. DavFolder keeps files in a
 * dictionary and answers PUT, GET and PROPFIND, building each listing entry with Prop.
 * SelfSignedHttps runs a raw TLS listener that sends one fixed body to every request. The tests
 * check that a pushed file reports its size and downloads unchanged, and that a self-signed
 * certificate is refused or accepted depending on the client's last constructor argument. They
 * also check that listings leave out folders and are read whatever prefix the server binds to the
 * DAV: namespace.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Alrinor.Common.Web.WebDav;
using Xunit;

namespace Alrinor.Common.Web.Tests
{
    public class WebDAVClientTests
    {
        /// <summary>
        /// Builds one DAV response element with the a: prefix. For example, Prop("a.txt", 3, false)
        /// gives displayname a.txt, getcontentlength 3 and an empty resourcetype, while collection
        /// true puts a collection element in resourcetype to mark a folder.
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
                // The name is the path after /dav/, so a request for the folder itself gives an
                // empty name.
                var name = request.Url.AbsolutePath.Substring("/dav/".Length);
                switch (request.HttpMethod)
                {
                    case "PUT":
                        files[name] = LocalServer.ReadBody(request);
                        return new byte[0];
                    case "GET":
                        return files[name];
                    case "PROPFIND":
                        // For the folder, every stored file is listed, preceded by the folder
                        // itself as a collection named dav with length 0; a named PROPFIND lists
                        // just that file.
                        var listed = name.Length == 0 ? files.Keys.ToList() : new List<string> { name };
                        return Encoding.UTF8.GetBytes("<a:multistatus xmlns:a=\"DAV:\">" + (name.Length == 0 ? Prop("dav", 0, true) : "")
                            + string.Concat(listed.Select(f => Prop(f, files[f].Length, false))) + "</a:multistatus>");
                }
                throw new InvalidDataException(request.HttpMethod);
            });
        }

        /// <summary>HTTPS on a free port of 127.0.0.1 with a self-signed certificate (made by openssl); every request is answered with the body.</summary>
        private static TcpListener SelfSignedHttps(byte[] body)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            foreach (var arguments in new[] { "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 1 -subj /CN=127.0.0.1",
                "pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1" })
                Process.Start(new ProcessStartInfo("openssl", arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            // The whole PFX is read into memory, so the folder can be deleted right after.
            var certificate = new X509Certificate2(File.ReadAllBytes(Path.Combine(folder, "cert.pfx")), "");
            Directory.Delete(folder, true);
            // Port 0 lets the system pick a free port; the test reads the real one back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    try
                    {
                        using (client)
                        using (var ssl = new SslStream(client.GetStream()))
                        {
                            // A client that refuses the certificate makes this handshake throw;
                            // the catch below drops that connection and the loop waits for the
                            // next one, until Stop makes the accept throw and ends the thread.
                            ssl.AuthenticateAsServer(certificate);
                            var reader = new StreamReader(ssl, Encoding.ASCII);
                            // Skips the request line and headers up to the blank line that ends
                            // them; the request is never looked at.
                            while (reader.ReadLine().Length > 0) { }
                            var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                            ssl.Write(head, 0, head.Length);
                            ssl.Write(body, 0, body.Length);
                        }
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            return listener;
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
                // "survey points" is 13 ASCII characters, so the PROPFIND entry built from the
                // stored bytes reports 13.
                Assert.Equal(13, size);

                var copy = local + ".copy";
                Assert.True(client.DownloadFile("points.txt", copy));
                Assert.Equal("survey points", File.ReadAllText(copy));
                File.Delete(copy);
            }
            File.Delete(local);
        }

        [Fact]
        public void SelfSignedServerIsRefusedUnlessCertificateCheckIsOff()
        {
            var listener = SelfSignedHttps(Encoding.ASCII.GetBytes("survey points"));
            var uri = new Uri("https://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/dav/");
            var local = Path.GetTempFileName();

            // The two clients differ only in the last constructor argument: with true the download
            // returns false on the self-signed certificate, and with false it returns true and
            // writes the served body.
            Assert.False(new WebDAVClient(uri, "user", "secret", 10000, true, true, true).DownloadFile("points.txt", local));
            Assert.True(new WebDAVClient(uri, "user", "secret", 10000, true, true, false).DownloadFile("points.txt", local));
            Assert.Equal("survey points", File.ReadAllText(local));

            listener.Stop();
            File.Delete(local);
        }

        [Fact]
        public void FileListLeavesOutFolders()
        {
            var files = new Dictionary<string, byte[]> { { "a.txt", new byte[3] }, { "b.txt", new byte[4] } };
            using (var server = DavFolder(files))
            {
                var client = new WebDAVClient(new System.Uri(server.Address + "dav/"), "user", "secret", 10000, true, false, true);
                List<string> list;
                Assert.True(client.GetFileListFromRemoteDir(out list));
                // The dav collection entry is left out; sorting keeps the check independent of the
                // dictionary's order.
                Assert.Equal(new[] { "a.txt", "b.txt" }, list.OrderBy(n => n));
            }
        }

        [Fact]
        public void FileListIsReadWhenServerUsesAnotherPrefix()
        {
            // Every request gets the same body. Replace turns Prop's a: tags into D: tags while
            // the namespace stays DAV:, so the file is found only if the client reads by namespace
            // rather than by prefix.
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

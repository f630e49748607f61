/*
 * Checks that FileZillaServer.CreateUser adds a user element to a server XML file on the first
 * call and on a second call for the same name replaces only the password, leaving the group and
 * the folder as they were. The name and passwords contain apostrophes, quotes, ampersands and
 * angle brackets, so the file has to stay well-formed and the name lookup has to match them
 * exactly.
 */
using System.IO;
using System.Xml;
using Alrinor.Common.Web.Ftp;
using Xunit;

namespace Alrinor.Common.Web.Tests
{
    public class FileZillaServerTests
    {
        [Fact]
        public void CreateUserAddsTheUserOnceAndLaterOnlyChangesThePassword()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "<FileZillaServer><Users /></FileZillaServer>");

            Assert.True(FileZillaServer.CreateUser(file, "o'neil \"x\"", "p&w", "surveyors", "/data/o"));
            Assert.True(FileZillaServer.ExistsUser(file, "o'neil \"x\""));
            Assert.False(FileZillaServer.ExistsUser(file, "other"));
            // Same name as before, so no second User element is added; only the password changes,
            // while "admins" and "/data/n" are ignored, as the assertions below show.
            Assert.True(FileZillaServer.CreateUser(file, "o'neil \"x\"", "new<pw>", "admins", "/data/n"));

            var doc = new XmlDocument();
            doc.Load(file);
            var user = doc.SelectSingleNode("/FileZillaServer/Users/User");
            Assert.Equal(1, doc.SelectNodes("/FileZillaServer/Users/User").Count);
            Assert.Equal("new<pw>", user.SelectSingleNode("Option[@Name='Pass']").InnerText);
            Assert.Equal("surveyors", user.SelectSingleNode("Option[@Name='Group']").InnerText);
            Assert.Equal("/data/o", user.SelectSingleNode("Permissions/Permission/@Dir").Value);
            // A null user name is refused with false.
            Assert.False(FileZillaServer.CreateUser(file, null, "p", "g", "/"));
            File.Delete(file);
        }
    }
}

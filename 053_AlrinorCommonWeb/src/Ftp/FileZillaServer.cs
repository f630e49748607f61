/*
 * Edits a server's XML configuration file to add or update a user account and to check whether a
 * user exists, and can start an executable with a reload argument so the server rereads that file.
 * Both XML methods load the whole file with external resolution turned off and find User elements
 * by XPath on their Name attribute. They report failure by logging and returning false rather than
 * throwing. User names pass through ToXPathLiteral so that quotes in a name cannot break the
 * query. CreateUser writes the changed document back to the same path.
 */
using log4net;

using System;
using System.Linq;
using System.Security;
using System.Xml;
using System.Diagnostics;

namespace Alrinor.Common.Web.Ftp
{
    public class FileZillaServer
    {
        #region fields

        /// <summary>
        /// Shared by all the static methods; log lines are tagged with the declaring type's name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion fields

        #region methods

        /// <summary>
        /// Appends a user element built from a fixed template. When a user with that name already
        /// has a Pass option, it only replaces that option's text and leaves the group, home
        /// directory and other options untouched. Returns true after saving, and false on null
        /// arguments or any exception.
        /// </summary>
        public static bool CreateUser(string filezillaXml,string user, 
            string password, string group, string homedirectory)
        {
            // For changing any nodes in an xml we need to:
            // 1 - Open the xml file
            // 2 - Locate the node (using XmlNode)
            // 3 - Change the node somehow (using XmlNode)
            // 4 - Save the xml file

            try
            {
                if ((filezillaXml == null) 
                    || (user == null)
                    || (password == null)
                    || (group == null))
                {
                    _logger.Debug("CreateUser Invalid params");
                    return false;
                }

                // The password is masked here and the home directory is not logged.
                _logger.Debug(String.Format(
                    "CreateUser({0}, {1}, {2}, {3}", 
                    filezillaXml, user, "****", group));

                // Escape turns <, >, &, quote and apostrophe into entities, so a value such as a'b
                // is written as a&apos;b and stays inside its attribute or text. The template
                // grants full file and directory rights on the home directory, forces SSL and sets
                // both speed limits to 10.
                String sUserFragmet = string.Format(
                                @"
	<User Name='{0}'>
	  <Option Name='Pass'>{1}</Option>
	  <Option Name='Group'>{2}</Option>
	  <Option Name='Bypass server userlimit'>2</Option>
	  <Option Name='User Limit'>0</Option>
	  <Option Name='IP Limit'>0</Option>
	  <Option Name='Enabled'>1</Option>
	  <Option Name='Comments' />
	  <Option Name='ForceSsl'>1</Option>
	  <IpFilter>
		<Disallowed />
		<Allowed />
	  </IpFilter>
	  <Permissions>
		<Permission Dir='{3}'>
		  <Option Name='FileRead'>1</Option>
		  <Option Name='FileWrite'>1</Option>
		  <Option Name='FileDelete'>1</Option>
		  <Option Name='FileAppend'>1</Option>
		  <Option Name='DirCreate'>1</Option>
		  <Option Name='DirDelete'>1</Option>
		  <Option Name='DirList'>1</Option>
		  <Option Name='DirSubdirs'>1</Option>
		  <Option Name='IsHome'>1</Option>
		  <Option Name='AutoCreate'>0</Option>
		</Permission>
	  </Permissions>
	  <SpeedLimits DlType='0' DlLimit='10' ServerDlLimitBypass='2' UlType='0' UlLimit='10' ServerUlLimitBypass='2'>
		<Download />
		<Upload />
	  </SpeedLimits>
	</User>
",
                                SecurityElement.Escape(user),
                                SecurityElement.Escape(password),
                                SecurityElement.Escape(group),
                                SecurityElement.Escape(homedirectory)
                                );

                // Open the doc.
                XmlDocument xmlDocument = new XmlDocument();
                // A null resolver stops Load from fetching external DTDs or entities that the file
                // refers to.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(filezillaXml);

                // Locate the node with Xpath.
                XmlNode xmlNode = xmlDocument.SelectSingleNode("/FileZillaServer/Users");
                // Both lookups use the same quoted name; the Pass lookup decides between updating
                // and appending.
                XmlNode xmlNodeExistsUserNode = xmlDocument.SelectSingleNode(
                    String.Format("/FileZillaServer/Users/User[@Name={0}]", ToXPathLiteral(user)));
                XmlNode xmlNodePass = xmlDocument.SelectSingleNode(
                    String.Format("/FileZillaServer/Users/User[@Name={0}]/Option[@Name='Pass']", ToXPathLiteral(user)));

                if (xmlNodeExistsUserNode != null &&
                    xmlNodePass != null)
                {
                    // InnerText takes the raw password because the document escapes it on save, so
                    // no Escape call is needed here.
                    xmlNodePass.InnerText = password;     
                }
                else
                {
                    // Create a new doc fragment.
                    XmlDocumentFragment xmlFragment = xmlDocument.CreateDocumentFragment();
                    // Assigning InnerXml parses the template in this document's context, so the
                    // appended nodes belong to it. A parse error jumps to the catch and nothing is
                    // saved.
                    xmlFragment.InnerXml = sUserFragmet;

                    // Add new node.
                    xmlNode.AppendChild(xmlFragment);
                }

                // Save the file.
                xmlDocument.Save(filezillaXml);
            }
            catch (Exception ex)
            {
                // Any exception raised before Save leaves the file on disk unchanged.
                _logger.Error(ex);
                return false;
            }

            _logger.Debug("CreateUser: User " + user + " successfully created in " + filezillaXml + "...");

            return true;
        }

        /// <summary>
        /// Returns true only when a User element with exactly this Name exists. Null arguments, a
        /// missing user, or an unreadable or malformed file all give false.
        /// </summary>
        public static bool ExistsUser(string filezillaXml, string user)
        {
            try
            {
                if ((filezillaXml == null)
                    || (user == null))
                {
                    _logger.Debug("ExistsUser Invalid params");
                    return false;
                }

                // Open the doc.
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(filezillaXml);

                // Locate the node with Xpath.
                XmlNode xmlNode = xmlDocument.SelectSingleNode("/FileZillaServer/Users");
                XmlNode xmlNodeExistsUserNode = xmlDocument.SelectSingleNode(
                    String.Format("/FileZillaServer/Users/User[@Name={0}]", ToXPathLiteral(user)));

                if (xmlNodeExistsUserNode != null)
                {
                    _logger.Debug(String.Format("ExistsUser: User {0} exists in {1}", user, filezillaXml));
                    return true;
                }

                _logger.Debug(String.Format("ExistsUser: User {0} does not exist in {1}", user, filezillaXml));
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            return false;
        }

        /// <summary>
        /// Starts the executable with -reload-config and returns at once with Process.Start's
        /// result, which is true when a new process was started; the child's exit code is never
        /// checked.
        /// </summary>
        public static bool ReloadServerConfig(string exePath)
        {
            var pProcess = new Process();
            pProcess.StartInfo.FileName = exePath;
            pProcess.StartInfo.Arguments = "-reload-config";
            return pProcess.Start();
        }

        /// <summary>
        /// Builds an XPath 1.0 string literal, which has no escape syntax. It wraps the value in
        /// apostrophes if it has none, otherwise in double quotes, so O'Brien becomes "O'Brien".
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (!value.Contains("'"))
                return "'" + value + "'";
            if (!value.Contains("\""))
                return "\"" + value + "\"";
            // A value with both quote kinds is split at each apostrophe, so a'b"c becomes
            // concat('a',"'",'b"c').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        #endregion methods
    }
}

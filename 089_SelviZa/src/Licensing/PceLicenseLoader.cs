/*
 * Reads a license XML file into a PceLicenseContext. LoadLicense verifies the document's XML
 * signature and decodes the masked customData block into issue, expiry and build-limit dates. It
 * then rejects a clock reading earlier than the issue date or the application data folder's last
 * access time, copies the other elements, and checks expiry last. LoadLicenseBypass loads the same
 * data without the signature, clock and expiry checks. Every failure, including any exception,
 * ends in Invalidate with a StringTable message, and only a full pass sets IsSet.
 */
using System;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Xml;
using System.IO;

namespace SelviZa.Licensing
{
  public class PceLicenseLoader
  {
    /// <summary>
    /// Every result, dates, modules and products alike, is written into this context; the loader
    /// keeps no other state.
    /// </summary>
    PceLicenseContext _License;

    public PceLicenseLoader(PceLicenseContext license)
    {
      _License = license;
    }

    /// <summary>
    /// Takes the version from the first "version" element anywhere in the document. If it is
    /// missing, versionNode[0] is null and the resulting exception lands in the catch.
    /// </summary>
    public void LoadLicenseBypass(string licenseFile)
    {
      try
      {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.PreserveWhitespace = true;
        // No resolver, so external resources referenced by the file are not fetched.
        xmlDoc.XmlResolver = null;

        if (!File.Exists(licenseFile))
        {
          _License.Invalidate(false, StringTable.LicenseFileNotExistFormat(licenseFile));
          return;
        }

        // The text comes from FileToString, and LoadXml parses it as a string.
        xmlDoc.LoadXml(PceLicenseContext.FileToString(licenseFile));

        XmlNodeList versionNode = xmlDoc.GetElementsByTagName("version");
        _License.Version = int.Parse(versionNode[0].InnerText);

        XmlNodeList customData = xmlDoc.GetElementsByTagName("customData");
        if (!LoadXmlCustomData(customData))
        {
          _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
          return;
        }

        LoadXmlLicense(xmlDoc.ChildNodes[0].ChildNodes);
        // Set without any expiry or clock check.
        _License.IsSet = true;
      }
      catch
      {
        _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
      }
    }

    public void LoadLicense(string licenseFile)
    {
      try
      {
        XmlDocument xmlDoc = new XmlDocument();
        // Whitespace is kept because it is part of what the XML signature covers.
        xmlDoc.PreserveWhitespace = true;
        xmlDoc.XmlResolver = null;

        if (!File.Exists(licenseFile))
        {
          _License.Invalidate(false, StringTable.LicenseFileNotExistFormat(licenseFile));
          return;
        }

        xmlDoc.LoadXml(PceLicenseContext.FileToString(licenseFile));

        // Runs before any field is read, so an unsigned or altered document stops here.
        if (!VerifyXmlDocument(xmlDoc))
        {
          _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
          return;
        }

        XmlNodeList customData = xmlDoc.GetElementsByTagName("customData");
        if (!LoadXmlCustomData(customData))
        {
          _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
          return;
        }

        // DateIssued was just set from customData; a current time earlier than it is rejected.
        if(DateTime.Now < _License.DateIssued)
        {
          _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
          return;
        }

        // Uses the last access time of the per-user local application data folder; a current time
        // earlier than that is rejected as invalid.
        DateTime lastAccess = Directory.GetLastAccessTime(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
        if (DateTime.Now < lastAccess)
        {
          _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
          return;
        }

        // The date elements read here must match the customData dates, as LoadXmlLicense checks.
        LoadXmlLicense(xmlDoc.ChildNodes[0].ChildNodes);

        if (_License.Expired) // Set expired flag, even if license is invalid.
        {
          // The only path here that passes true to Invalidate.
          _License.Invalidate(true, StringTable.LicenseExpiredSimpleFormat());
          return;
        }
        _License.IsSet = true;
      }
      catch
      {
        // Any exception, such as a missing file read, bad XML, a parse error or a signature error,
        // is reported as an invalid license with no further detail.
        _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
      }
    }

    private bool LoadXmlCustomData(XmlNodeList customData)
    {
      // Exactly one customData element is required; none or several fail.
      if (customData.Count != 1)
        return false;
      
      byte[] base64binary;
  
      try
      {
        base64binary = Convert.FromBase64String(customData[0].InnerText);
      }
      catch(Exception )
      {
        return false;
      }

      // Each byte is XORed with the low byte of its index, so the pattern repeats every 256 bytes.
      // For example, stored bytes 0x05,0x05 become 0x05,0x04.
      for (int i = 0; i < base64binary.Length; i++)
        base64binary[i] ^= (byte)i; // unmask customData

      MemoryStream memoryStream = new MemoryStream(base64binary);
      // Disposing the reader also disposes the memory stream.
      using (BinaryReader reader = new BinaryReader(memoryStream))
      {
        try
        {
          // Reads three little-endian Int64 tick counts in this order, so at least 24 bytes are
          // needed. A shorter buffer or out-of-range ticks throws and returns false, possibly
          // after earlier dates were already assigned.
          _License.DateIssued = new DateTime(reader.ReadInt64());
          _License.DateExpires = new DateTime(reader.ReadInt64());
          _License.DateLimitBuild = new DateTime(reader.ReadInt64());
        }
        catch
        {
          return false;
        }
      }
      
      return true;
    }

    /// <summary>
    /// Walks the given nodes and matches names exactly with CompareTo; unknown names fall through
    /// to the empty else.
    /// </summary>
    private void LoadXmlLicense(XmlNodeList licenseNodes)
    {
      foreach (XmlNode n in licenseNodes)
        if (n.Name.CompareTo("company") == 0)
        {
          _License.Company = n.InnerText;
        }
        else if (n.Name.CompareTo("version") == 0)
        {
          _License.Version = int.Parse(n.InnerText);
        }
        else if (n.Name.CompareTo("issueDate") == 0)
        {
          // Parsed with invariant formatting; unparseable text throws up to the caller's catch.
          DateTime issueDate = DateTime.Parse(n.InnerText, System.Globalization.DateTimeFormatInfo.InvariantInfo);
          // Only the date parts are compared. A mismatch calls Invalidate but does not stop the
          // loop, and the callers carry on afterward.
          if (_License.DateIssued.Date != issueDate.Date)
            _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
        }
        else if (n.Name.CompareTo("expireDate") == 0)
        {
          DateTime expireDate = DateTime.Parse(n.InnerText, System.Globalization.DateTimeFormatInfo.InvariantInfo);
          if (_License.DateExpires.Date != expireDate.Date)
            _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
        }
        else if (n.Name.CompareTo("buildLimitDate") == 0)
        {
          DateTime buildLimitDate = DateTime.Parse(n.InnerText, System.Globalization.DateTimeFormatInfo.InvariantInfo);
          if (_License.DateLimitBuild.Date != buildLimitDate.Date)
            _License.Invalidate(false, StringTable.LicenseInvalidSimpleFormat());
        }
        else if (n.Name.CompareTo("privilegedAssembly") == 0)
        {
          LoadXmlPrivilegeAssembly(n.ChildNodes);
        }
        else if (n.Name.CompareTo("modules") == 0)
        {
          // Split on commas with no trimming, so "a, b" adds "a" and " b", and empty text adds one
          // empty name.
          string[] modules = n.InnerText.Split(',');
          foreach (string s in modules)
            _License.AddModule(s);
        }
        else
        {
          // Just ignore unknown entries. It was signed, it should be valid.
        }
    }

    /// <summary>
    /// Collects productName and publicKey from the children; a repeated child overwrites the
    /// earlier value.
    /// </summary>
    private void LoadXmlPrivilegeAssembly(XmlNodeList privilegeNode)
    {
      string name = null;
      string pk = null;

      foreach (XmlNode n in privilegeNode)
      {
        if (n.Name.CompareTo("productName") == 0)
        {
          name = n.InnerText;
        }
        else if (n.Name.CompareTo("publicKey") == 0)
        {
          pk = n.InnerText;
        }
      }

      // Adds nothing, without error, when either child is missing.
      if (pk == null || name == null)
        return;

      // The publicKey text must be Base64; bad text throws up to the caller's catch.
      _License.AddProduct(name, Convert.FromBase64String(pk));
    }
    
    /// <summary>
    /// Checks the document's single XML signature against the RSA public key held in
    /// Resource.SigningKey_public, which is stored in XML key form.
    /// </summary>
    private static bool VerifyXmlDocument(XmlDocument xmlDoc)
    {
      SignedXml signedXml = new SignedXml(xmlDoc);

      // Find signature node and create a new XmlNodeList object.
      XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature");

      if( nodeList.Count != 1 )
        return false; // More than one signature not allowed!

      // Load the signature node.
      signedXml.LoadXml((XmlElement)nodeList[0]);

      // Check the signature and return the result.
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
      rsa.FromXmlString(Resource.SigningKey_public);
      // True only when the signature verifies with that key.
      return signedXml.CheckSignature(rsa);
    }
  }
}

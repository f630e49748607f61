using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Text;
using System.IO;
using System.Globalization;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.Licensing
{
  /// <summary>
  /// Represents a license context containing licensed packages, modules, commands and build limit date.
  /// Derives from System.ComponentModel.LicenseContext
  /// </summary>
  /// <remarks>
  /// Public Key Token serves as a unique identification. At most one public key token is allowed in each license context.
  /// </remarks>
  public class PceLicenseContext : LicenseContext
  {
    /// <summary>
    /// Compatible accepts any file whose Version is at most this value, so a file with a newer
    /// format number is reported as incompatible.
    /// </summary>
    private const Int32 License_Version = 3;

    /// <summary>
    /// store reasons for the failure when the signature verification failed.
    /// </summary>
    public String Failure
    {
      get { return _Failure; }
    }

    #region Properties

    private String _Failure;

    /// <summary>
    /// does the license file actually has the content?
    /// </summary>
    public Boolean IsSet
    {
      get { return _IsSet; }
      set { _IsSet = value; }
    }
    private Boolean _IsSet;

    /// <summary>
    /// version number of the license file format
    /// </summary>
    public Int32 Version
    {
      get { return _Version; }
      set { _Version = value; }
    }
    private Int32 _Version;

    /// <summary>
    /// auxiliary text about the licensee
    /// </summary>
    public String Company
    {
      get { return _Company; }
      set { _Company = value; }
    }
    private String _Company;

    /// <summary>
    /// the date when the license was issued
    /// </summary>
    public DateTime DateIssued
    {
      get { return _DateIssued; }
      set { _DateIssued = value; }
    }
    private DateTime _DateIssued;

    /// <summary>
    /// the date when the license expires
    /// </summary>
    public DateTime DateExpires
    {
      get { return _DateExpires; }
      set { _DateExpires = value; }
    }
    private DateTime _DateExpires;

    /// <summary>
    /// the date when we have to declaim the build if the version of the program is newer
    /// </summary>
    public DateTime DateLimitBuild
    {
      get { return _DateLimitBuild; }
      set { _DateLimitBuild = value; }
    }
    private DateTime _DateLimitBuild;

    /// <summary>
    /// all assembles that are protected by the license
    /// </summary>
    /// <remarks>Key: public key token</remarks>
    public Dictionary<long, PrivilegedAssembly> Products
    {
      get { return _Products; }
    }
    private Dictionary<long, PrivilegedAssembly> _Products;

    #endregion

    #region Update license context

    /// <summary>
    /// does the license have an expire date?
    /// </summary>
    public Boolean HasTerm
    {
      // A year of 2100 or later means "no expiry". An expiry in 2099 counts as a term; one in 2100
      // does not.
      get { return _DateExpires.Year < 2100; }
    }

    /// <summary>
    /// does the license have a build limit date?
    /// </summary>
    public Boolean HasLimitBuildDate
    {
      // Same convention as HasTerm: a limit in year 2100 or later means builds are not limited by
      // date.
      get { return _DateLimitBuild.Year < 2100; }
    }

    /// <summary>
    /// does the license context have any privileged assembly?
    /// </summary>
    public Boolean HasPrivilegedAssembly
    {
      get { return _Products.Count > 0; }
    }

    /// <summary>
    /// Add assembly name specified in the .key file to the license context.
    /// </summary>
    /// <param name="name">Assembly name</param>
    /// <param name="publicKey">Public key part</param>
    /// <param name="publicKeyToken">Public key token part</param>
    /// <remarks>Overlapped publicKey will be overwritten by the latest version</remarks>
    public void AddProduct(String name, Byte[] publicKey, Byte[] publicKeyToken)
    {
      var privilege = new PrivilegedAssembly(name, publicKey, publicKeyToken);

      // Products are keyed by the first 8 bytes of the token read as an Int64. A null token or one
      // shorter than 8 bytes maps to key 0.
      Int64 productKey = KeyToken(publicKeyToken);

      // Indexer assignment replaces an earlier entry with the same token key instead of throwing
      // on a duplicate.
      _Products[productKey] = privilege;
    }

    /// <summary>
    /// Add assembly name specified in the provided public key.
    /// </summary>
    /// <param name="name">Product name</param>
    /// <param name="publicKey">Public key part</param>
    /// <remarks>Overlapped publicKey will be overwritten by the latest version</remarks>
    public void AddProduct(String name, Byte[] publicKey)
    {
      // The token is derived from the key here, so a product added by key alone is indexed the
      // same way as one added with an explicit token.
      Byte[] publicKeyToken = PublicKey.CreateTokenFromPublicKey(publicKey);

      AddProduct(name, publicKey, publicKeyToken);
    }

    /// <summary>
    /// Add assembly and the public key file specified as the license context.
    /// </summary>
    /// <param name="name">Product name</param>
    /// <param name="keyFile">Name of the public key file</param>
    /// <remarks>
    /// Overlapped publicKey will be overwritten by the latest version
    /// </remarks>
    public void AddProduct(String name, String keyFile)
    {
      // The file is first tried as an assembly. Any failure, or an assembly without a public key,
      // falls through to reading the file as raw key bytes.
      try
      {
        AssemblyName assemblyName = AssemblyName.GetAssemblyName(keyFile);
        if (null != assemblyName)
        {
          Byte[] publicKey = assemblyName.GetPublicKey();
          if (null != publicKey)
          {
            AddProduct(name, publicKey);

            return;
          }
        }
      }
      catch
      {
      }

      // In the fallback the whole file content becomes the public key. The cast to Int32 limits
      // this to files under 2 GB.
      using (FileStream input = new FileStream(keyFile, FileMode.Open))
      {
        using (BinaryReader reader = new BinaryReader(input))
        {
          Byte[] publicKey = reader.ReadBytes((Int32)input.Length);

          AddProduct(name, publicKey);
        }
      }
    }

    #endregion

    #region Modules

    /// <summary>
    /// Collection of modules licensed
    /// </summary>
    /// <remarks>Key: module name; value: license flags</remarks>
    private Dictionary<String, Int32> _Modules;

    /// <summary>
    /// does the license context have any modules?
    /// </summary>
    public Boolean HasModules
    {
      get { return _Modules.Count > 0; }
    }

    /// <summary>
    /// Check if the license context has the sepcified module
    /// </summary>
    /// <param name="moduleName">Module name</param>
    /// <returns></returns>
    public Boolean HasModule(String moduleName)
    {
      // The lookup must build the same "!" plus base64 form that AddModule stores, or no name
      // would ever match.
      Byte[] moduleBytes = _ByteConverter.GetBytes(moduleName);

      String moduleString = "!" + Convert.ToBase64String(moduleBytes);

      return _Modules.ContainsKey(moduleString);
    }

    /// <summary>
    /// Add a module to the current license context.
    /// </summary>
    /// <param name="moduleName">Module name</param>
    /// <remarks>
    /// To deal with Japanest or other multi-byte character sets, module
    /// names are converted to base64 format so it can be written into XML
    /// and string.
    /// Adding a module more than once has no effect.
    /// If the module is already converted a base-64 string that has
    /// "!" header, no converstion will be done.
    /// </remarks>
    public void AddModule(String moduleName)
    {
      // A name already in stored "!" form is kept as it is, so keys copied from another context
      // are not encoded twice. An empty name fails here on the index.
      if ('!' == moduleName[0])
      {
        _Modules[moduleName] = 1;

        return;
      }

      // ASCII encoding turns every non-ASCII character into '?', so different non-ASCII names can
      // end up with the same key.
      Byte[] moduleBytes = _ByteConverter.GetBytes(moduleName);

      String moduleString = "!" + Convert.ToBase64String(moduleBytes);

      // The value is always 1, so the dictionary acts as a set and repeated adds change nothing.
      _Modules[moduleString] = 1;
    }

    /// <summary>
    /// For writing out license files
    /// </summary>
    /// <returns></returns>
    public String GetModules()
    {
      String result = "";
      foreach (var pair in _Modules)
      {
        // Every stored key starts with "!", which must be stripped before the base64 decode.
        Byte[] moduleBytes = Convert.FromBase64String(pair.Key.Substring(1));
        String module = _ByteConverter.GetString(moduleBytes);

        if (result.Length == 0)
          result = module;
        else
          result = result + "," + module;
      }
      return result;
    }

    /// <summary>
    /// Set modules from a string
    /// </summary>
    /// <param name="moduleString">Separated by comma</param>
    public void SetModules(String moduleString)
    {
      // The collection is cleared first, so a null or empty string leaves the context with no
      // modules.
      _Modules.Clear();

      if (String.IsNullOrEmpty(moduleString))
        return;

      // Split keeps empty entries, so "a,,b" passes an empty name to AddModule.
      foreach (String name in moduleString.Split(','))
        AddModule(name);
    }

    #endregion

    #region State

    /// <summary>
    /// is the license format version supported?
    /// </summary>
    public Boolean Compatible
    {
      get { return License_Version >= _Version; }
    }

    /// <summary>
    /// has the license expired?
    /// </summary>
    public Boolean Expired
    {
      // Only the date part of now is compared. On the expiry day itself the licence is still
      // valid; it counts as expired from the next day.
      get { return DateTime.Now.Date > _DateExpires; }
    }

    #endregion

    #region Initialize and update

    /// <summary>
    /// Create a license context based on the specified license file
    /// </summary>
    public PceLicenseContext(String licenseFile)
    {
      // Initialize must run before loading so the loader fills freshly created collections.
      Initialize();

      LoadLicense(licenseFile);
    }

    /// <summary>
    /// Load another content from the specified licens file
    /// </summary>
    /// <param name="licenseFile">License file</param>
    public void LoadLicense(String licenseFile)
    {
      // Clear out failure message before we try loading the license file.

      _Failure = "";
      // The loader writes its results back into this instance.
      PceLicenseLoader loader = new PceLicenseLoader(this);
      loader.LoadLicense(licenseFile);
    }

    /// <summary>
    /// Create an empty license context
    /// </summary>
    public PceLicenseContext()
    {
      Initialize();
      // An empty context starts with a failure message, so ToString reports that message rather
      // than a state.
      _Failure = StringTable.LicenseFileNotFoundFormat();
    }

    /// <summary>  
    /// Initializes all the property variables.
    /// </summary>
    private void Initialize()
    {
      _IsSet = false;
      _Version = License_Version;
      // Both defaults lie in the past, so a context counts as expired until a licence sets real
      // dates.
      _DateExpires = new DateTime(2000, 1, 1);
      _DateLimitBuild = new DateTime(2000, 1, 1);
      _DateIssued = DateTime.Now.Date;
      _Products = new Dictionary<Int64, PrivilegedAssembly>();
      _Modules = new Dictionary<String, int>();
    }

    /// <summary>
    /// Copy all value from another license context object. 
    /// </summary>
    private void CopyFrom(PceLicenseContext another)
    {
      _Failure = another.Failure;
      _IsSet = another.IsSet;
      _Version = another.Version;
      _Company = another.Company;
      _DateIssued = another.DateIssued;
      _DateExpires = another.DateExpires;
      _DateLimitBuild = another.DateLimitBuild;
      // The collections are shared, not copied. Later changes to products or modules in either
      // context show up in both.
      _Products = another.Products;
      _Modules = another._Modules;
    }

    /// <summary>
    /// Add another license context to the current one
    /// </summary>
    /// <param name="another">another license context</param>
    public void Append(PceLicenseContext another)
    {
      // An expired side drops out of the merge. If only this context is expired, the other one
      // replaces it wholesale. If both are expired, nothing changes.
      if (Expired)
      {
        if (another.Expired) return;
        CopyFrom(another);
        return;
      }
      if (another.Expired) return;

      // Merge version and modules:
      // - base: PCE members
      // - v1: PCE members
      // - v1~v2: PCE members
      // - v2~v3: modules in other license non-empty otherwise empty

      if (_Version == 1) // existing license
      {
        // When moving up from v1, the newer version number is adopted. PCECORE is granted
        // explicitly because v1 implies the core, and then the other licence's modules are added.
        if (another._Version > 1) // other not base nor v1
        {
          _Version = another._Version;

          AddModule("PCECORE");
          foreach (var pair in another._Modules)
            AddModule(pair.Key);
        }
        // else: existing v1 merging base or other v1: do nothing
      }
      else if (another._Version == 1) // other v1
      {
        // The other licence is v1, so the only grant it carries is the implied core module.
        AddModule("PCECORE");
      }
      else
        foreach (var pair in another._Modules)
          AddModule(pair.Key);

      // An empty product list means no assembly restriction. If either side is unrestricted, the
      // merged result is unrestricted too.
      if (!HasPrivilegedAssembly || !another.HasPrivilegedAssembly)
        _Products.Clear();
      else
        foreach (var pair in another.Products)
          _Products[pair.Key] = pair.Value; // latest version will overwrite previous one.

      // Use the earlier date as the expire data
      if (_DateExpires > another.DateExpires) _DateExpires = another.DateExpires;
      // Each date takes the earlier value, so the merged licence is never wider than either input.
      if (_DateLimitBuild > another.DateLimitBuild) _DateLimitBuild = another.DateLimitBuild;
    }

    #endregion

    #region ToString() (for debugging and status dialog)

    public override String ToString()
    {
      // A failure message takes precedence over every other state. Failure must not be null here.
      if (Failure.Length > 0)
        return Failure;

      if (Expired)
        return "Expired";

      String message = "Valid: ";
      if (HasTerm)
        message += String.Format("Term({0}) ", (DateExpires - DateTime.Now).Days);
      if (HasLimitBuildDate)
        message += String.Format("BuildBefore({0}) ", DateLimitBuild);
      if (HasModules)
        message += String.Format("Modules({0}) ", GetModules());
      if (HasPrivilegedAssembly)
      {
        message += "Product ";
        foreach (var pair in Products)
        {
          PrivilegedAssembly product = pair.Value;
          message += String.Format("[{0}] ", product.Name);
        }
      }
      return message;
    }

    #endregion

    #region Helper functions

    public static void StringToFile(String outfile, String data)
    {
      using (StreamWriter file = File.CreateText(outfile))
      {
        file.Write(data);
        file.Close();
      }
    }

    public static String FileToString(String infile)
    {
      using (StreamReader reader = File.OpenText(infile))
        return reader.ReadToEnd();
    }

    /// <summary>
    /// Make a token out of 8-byte 
    /// </summary>
    public static unsafe Int64 KeyToken(Byte[] token)
    {
      // A null or short token returns 0, the same value DecodeProductKey uses to signal failure.
      // The 8 bytes are read in machine byte order.
      if (null == token || token.Length < 8)
        return 0;

      // 8-byte block:
      fixed (byte* p = token)
        return *(Int64*)(p);
    }

    public static Boolean KeyEqual(Byte[] publicKey1, Byte[] publicKey2)
    {
      // The same reference, including two nulls, counts as equal.
      if (publicKey1 == publicKey2) return true;
      if (null == publicKey1 || null == publicKey2) return false;

      Int32 length = publicKey1.Length;

      if (length != publicKey2.Length) return false;

      for (Int32 i = 0; i < length; ++i)
        if (publicKey1[i] != publicKey2[i]) return false;

      return true;
    }


    /// <summary>
    /// A singleton to accelerate byte conversion
    /// </summary>
    private static readonly System.Text.ASCIIEncoding _ByteConverter
      = new System.Text.ASCIIEncoding();

    /// <summary>
    /// verify the encoded product key
    /// </summary>
    /// <param name="encoded">Product key</param>
    /// <returns>true if verificaiton succeeds; false if failed.</returns>
    public Boolean VerifyLicenseeKey(String encoded)
    {
      // Without a product restriction, a key only needs an unexpired licence and its content is
      // not checked.
      if (!HasPrivilegedAssembly)
        return !Expired; 

      Int64 productKey = DecodeProductKey(encoded);
      // 0 signals a failed decode, so it never matches, even if a product is stored under key 0.
      if (0 != productKey)
        return _Products.ContainsKey(productKey);

      return false;
    }

    /// <summary>
    /// Decode product key.
    /// </summary>
    /// <param name="encoded">Encoded productkey</param>
    /// <returns>Product ID, 0 if decoding failes.</returns>
    private static Int64 DecodeProductKey(String encoded)
    {
      // Strings shorter than 16 characters are rejected before any base64 parsing.
      if (encoded.Length < 16)
        return 0;

      // Any parse error, such as bad base64, a non-numeric field or an overflow, yields 0.
      try
      {
        // The prefix picks one of two encodings. Each undoes its own byte mixing, expects a
        // different first field, and takes the key from a different field.
        if (0 == String.Compare(encoded, 0, "MgAy", 0, 4))
        {
          Byte[] bytes = Convert.FromBase64String(encoded);

          // This runs from the end backward, so each byte is XORed with its predecessor while that
          // predecessor is still in encoded form.
          for (Int32 i = bytes.Length - 1; i > 0; --i)
            bytes[i] ^= bytes[i - 1];

          // A second pass removes a mask equal to each byte's position.
          for (Int32 i = 0; i < bytes.Length; ++i)
            bytes[i] ^= (Byte)i;


          // Make them into characters, then split them
          StringBuilder rs = new StringBuilder(bytes.Length);
          for (Int32 i = 0; i < bytes.Length; ++i) rs.Append((Char)bytes[i]);
          String decoded = rs.ToString();

          // At least three '|' fields are required even though this branch reads only the first
          // two.
          String[] cells = decoded.Split('|');
          if (cells.Length < 3)
            return 0;

          Int32 projectID = Int32.Parse(cells[0]);
          if (projectID != 2300)
            return 0;

          // The second field is parsed as hexadecimal.
          return Int64.Parse(cells[1], System.Globalization.NumberStyles.HexNumber);
        }
        else
        {
          Byte[] bytes = Convert.FromBase64String(encoded);

          Int32 length = bytes.Length;

          // Same backward unchaining as in the other branch.
          for (Int32 i = length - 1; i > 0; --i)
            bytes[i] ^= bytes[i - 1];

          // Here the mask is the total length, not the position.
          for (Int32 i = 0; i < length; ++i)
            bytes[i] ^= (Byte)length;

          // The first half is XORed with the mirrored second half. The middle byte of an odd
          // length stays untouched.
          Int32 half = length / 2;
          for (Int32 i = 0; i < half; ++i)
            bytes[i] ^= bytes[length - i - 1];


          StringBuilder rs = new StringBuilder(bytes.Length);
          for (Int32 i = 0; i < length; ++i) rs.Append((Char)bytes[i]);
          String decoded = rs.ToString();

          String[] cells = decoded.Split('|');
          if (cells.Length < 3)
            return 0;

          Int32 projectID = Int32.Parse(cells[0]);
          if (projectID != 2309)
            return 0;

          // In this encoding the key is the third field, parsed as hexadecimal.
          return Int64.Parse(cells[2], System.Globalization.NumberStyles.HexNumber);
        }
      }
      catch (Exception)
      {

      }

      return 0;
    }

    #endregion

    #region Privileged assembly

    /// <summary>
    /// Each assembly protected by a license
    /// </summary>
    public class PrivilegedAssembly
    {
      /// <summary>
      /// Name of the assembly
      /// </summary>
      public String Name
      {
        get { return _Name; }
      }
      private String _Name;

      /// <summary>
      /// PublicKeyToken of the assembly
      /// </summary>
      public Byte[] PublicKeyToken
      {
        get { return _PublicKeyToken; }
      }
      private Byte[] _PublicKeyToken;

      /// <summary>
      /// Assembly's published key
      /// </summary>
      public Byte[] PublicKey
      {
        get { return _PublicKey; }
      }
      private Byte[] _PublicKey;

      public PrivilegedAssembly(
        String name,
        Byte[] publicKey,
        Byte[] publicKeyToken)
      {
        _Name = name;
        // The arrays are copied so later changes to the caller's arrays do not alter the stored
        // entry. Null arrays throw here.
        _PublicKey = new Byte[publicKey.Length];
        _PublicKeyToken = new Byte[publicKeyToken.Length];

        Array.Copy(publicKey, _PublicKey, publicKey.Length);
        Array.Copy(publicKeyToken, _PublicKeyToken, publicKeyToken.Length);
      }
    }

    #endregion

    #region static RegisterAssembly

    /// <summary>
    /// A mapping from the specified assembly to a product key
    /// </summary>
    private static readonly Dictionary<Assembly, Int64> RegisteredAssemblyMap
      = new Dictionary<Assembly, Int64>();

    /// <summary>
    /// Registered specified assembly using the encoded product key
    /// </summary>
    /// <param name="assembly">Assembly to be protected</param>
    /// <param name="secretKey">Word to decode product key</param>
    public static void RegisterAssembly(Assembly assembly, String secretKey)
    {
      // A failed decode leaves any earlier registration for this assembly in place.
      Int64 productKey = DecodeProductKey(secretKey);
      if (0 != productKey)
        RegisteredAssemblyMap[assembly] = productKey;
    }
    #endregion

    #region ValidateAssembly

    /// <summary>
    /// Check the public key token agianst the privileged assembly array.
    /// </summary>
    /// <param name="assembly">the assembly to validate</param>
    /// <returns>Validate result.</returns>
    public Boolean ValidateAssembly(Assembly assembly)
    {
      // An expired licence first calls VerifyLoadLicense and then continues with the checks below.
      if (Expired)
        LicenseUtilities.VerifyLoadLicense();

      // An empty product list means every assembly is accepted.
      if (!HasPrivilegedAssembly)
        return true;

      // Native assembly doesn't have key value but key token,
      // managed assembly stores it in key value only

      Byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
      Byte[] publicKey = assembly.GetName().GetPublicKey();

      // A direct match needs both a key and a token. Otherwise the key registered through
      // RegisterAssembly is used.
      if (publicKeyToken.Length > 0 && publicKey.Length > 0)
      {
        Int64 productKey = KeyToken(publicKeyToken);

        if (_Products.ContainsKey(productKey))
        {
          PrivilegedAssembly pa = _Products[productKey];

          // A matching token alone is not enough; the full public key must match as well.
          if (KeyEqual(pa.PublicKey, publicKey))
            return true;
        }
      }
      else if (RegisteredAssemblyMap.ContainsKey(assembly))
      {
        Int64 productKey = RegisteredAssemblyMap[assembly];

        if (_Products.ContainsKey(productKey))
          return true;
      }

      return false;
    }
    #endregion

    #region Validate license

    /// <summary>
    /// Verify the expire date
    /// </summary>
    /// <returns>Validate result.</returns>
    public Boolean ValidateTerm()
    {
      // Expired is read again after VerifyLoadLicense, so any change that call makes to the dates
      // is reflected in the result.
      if (Expired)
        LicenseUtilities.VerifyLoadLicense();

      return !Expired;
    }

    /// <summary>
    /// Verify the build date: build date must be on or before the limit date.
    /// </summary>
    /// <param name="buildDate">build date to be verified</param>
    /// <returns>Validate result.</returns>
    public Boolean ValidateBuildLimitDate(DateTime buildDate)
    {
      // Build dates are compared by day, so a build on the limit day itself passes.
      if (Expired || buildDate.Date > _DateLimitBuild)
        LicenseUtilities.VerifyLoadLicense();

      return buildDate.Date <= _DateLimitBuild;
    }
    #endregion

    /// <summary>
    /// Invalidates the license without verifying the file.
    /// </summary>
    public void Invalidate(Boolean isSet, String reason)
    {
      _IsSet = isSet;
      if (!isSet)
      {
        _Modules.Clear();
        _Products.Clear();
      }

      // Moving the expiry to yesterday forces Expired to be true.
      if (!Expired)
        _DateExpires = DateTime.Now.Date - new TimeSpan(1, 0, 0, 0);

      if (!String.IsNullOrEmpty(reason))
      {
        _Failure = reason;
        return;
      }

      // With no reason given, an existing failure message is kept. The default is used only when
      // none is set.
      if (_Failure.Length == 0)
        _Failure = StringTable.LicenseFileNotFoundFormat();
    }

    #region Class XmlTags

    /// <summary>
    /// Capital collection of xml tag strings 
    /// </summary>
    public static class XmlTags
    {
      /// <summary>
      /// Root tag for the license xml file
      /// </summary>
      public const String License = "license";

      /// <summary>
      /// Optional inormation about the licensee
      /// </summary>
      public const String Company = "company";

      /// <summary>
      /// Licensing information format version number
      /// </summary>
      public const String Version = "version";

      /// <summary>
      /// Date when the license was issued
      /// </summary>
      public const String IssueDate = "issueDate";

      /// <summary>
      /// For v1.0 license only
      /// </summary>
      public const String BuildLimitDate = "buildLimitDate";

      /// <summary>
      /// Expire date of all modules
      /// </summary>
      public const String ExpireDate = "expireDate";

      /// <summary>
      /// A privileged assembly
      /// </summary>
      public const String PrivilegedAssembly = "privilegedAssembly";

      /// <summary>
      /// Product name
      /// </summary>
      public const String ProductName = "productName";

      /// <summary>
      /// Public key of the specified privileged assembly
      /// </summary>
      public const String PublicKey = "publicKey";

      /// <summary>
      /// Fixed unused tag reserved for custom data
      /// </summary>
      public const String CustomData = "customData";

      /// <summary>
      /// Collections of modules of the privileged assembly
      /// </summary>
      public const String Modules = "modules";

      /// <summary>
      /// Signture of the license for integrity purpose
      /// </summary>
      public const String Signature = "Signature";
    };
    #endregion
  }  
}

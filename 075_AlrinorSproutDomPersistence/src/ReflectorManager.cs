/*
 * Loads a set of predefined reflectors from an XML file, validates the file against a schema
 * embedded in the assembly, and keeps the reflectors in a dictionary keyed by neutral name inside
 * a lazily created singleton. Display names are resolved per culture by walking up the
 * parent-culture chain, and the results are cached per culture name. The predefined set can be
 * pushed into a catalog operation unit, which adds missing reflectors and overwrites constants
 * that differ. If the file path is null or loading fails, the dictionary is empty, so every lookup
 * misses and registration adds or updates nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Persistence
{
  public sealed class ReflectorManager : ManagerConfiguration
  {
    /// <summary>
    /// Lazy&lt;T&gt; built from a factory uses the thread-safe execution-and-publication mode by
    /// default, so the constructor runs once even under concurrent first access.
    /// </summary>
    private static readonly Lazy<ReflectorManager> InstanceField = new Lazy<ReflectorManager>(() => new ReflectorManager());
    private readonly Dictionary<string, PredefinedReflector> predefinedReflectors;

    private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    private ReflectorManager()
    {
      string sourceFilePath = GetPredefinedFullFileName( "Reflectors.xml");

      if (sourceFilePath == null)
      {
        predefinedReflectors = new Dictionary<string, PredefinedReflector>();
        return;
      }

      try
      {
        var xml = ReadAndValidate(sourceFilePath);
        // ToDictionary throws on a duplicate neutral name, which the catch below turns into an
        // empty set. The keys use the default case-sensitive comparer.
        predefinedReflectors = xml.Reflectors.ToDictionary(r => r.NeutralName.Name);
      }
      catch (Exception exception)
      {
        // A missing schema resource, a schema validation error or a deserialization failure all
        // end here. They are logged, not rethrown, so the singleton is still created.
        Logger.Error(exception, "Error while initializing {0}.", sourceFilePath);
        predefinedReflectors = new Dictionary<string, PredefinedReflector>();
      }
    }

    public static ReflectorManager Instance
    {
      get { return InstanceField.Value; }
    }

    public static DateTime SourceFileLastModified
    {
      get
      {
        string sourceFilePath = GetPredefinedFullFileName( "Reflectors.xml");

        // When the file is missing the path is null; the same value GetLastWriteTime gives for a
        // missing file is returned instead.
        if (sourceFilePath == null)
        {
          return DateTime.FromFileTime(0);
        }

        return File.GetLastWriteTime(sourceFilePath);
      }
    }

    public Dictionary<string, PredefinedReflector> PredefinedReflectors
    {
      get { return this.predefinedReflectors; }
    }

    public string GetDisplayName(string neutralName)
    {
      // The cast only selects the two-parameter overload. Because that member is virtual, the call
      // still lands on the override below.
      return ((ManagerConfiguration)this).GetDisplayName(neutralName, CultureInfo.CurrentUICulture);
    }

    public override string GetDisplayName(string neutralName, CultureInfo culture)
    {
      if (neutralName == null)
      {
        throw new ArgumentNullException("neutralName");
      }

      if (culture == null)
      {
        throw new ArgumentNullException("culture");
      }

      // The outer cache is keyed by culture name and the inner cache by neutral name, ignoring
      // case. A name that is not predefined is cached as itself, so repeated lookups skip the
      // dictionary search.
      return DisplayNames
        .GetOrAdd(culture.Name, c => new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase))
        .GetOrAdd(neutralName, n =>
        {
          PredefinedReflector predefinedReflector;
          if (this.PredefinedReflectors.TryGetValue(n, out predefinedReflector))
          {
            return GetDisplayName(predefinedReflector, culture);
          }

          return n;
        });
    }

    public List<TPSReflector> GetReflectors()
    {
      // Each call builds new TPSReflector objects. Each takes its Name from the neutral name and
      // is tagged as Predefined.
      return this.PredefinedReflectors.Values
        .Select(r => new TPSReflector
        {
          Constant = r.Constant,
          Name = r.NeutralName.Name,
          DataSource = DataSource.Predefined
        }.AsReadOnly()).ToList();
    }

    public bool IsPredefinedReflector(string neutralName)
    {
      // The null check matters because Dictionary.ContainsKey throws on a null key; here a null
      // name simply yields false.
      return neutralName != null && this.PredefinedReflectors.ContainsKey(neutralName);
    }

    public bool IsPredefinedReflector(ITPSReflector reflector)
    {
      return this.IsPredefinedReflector(reflector.Name);
    }

    public void RegisterPredefinedReflectors(ICatalogOperationUnitProvider operationUnitProvider)
    {
      if (operationUnitProvider == null)
      {
        throw new ArgumentNullException("operationUnitProvider");
      }

      using (var operationUnit = operationUnitProvider.BeginReadWrite())
      {
        this.RegisterPredefinedReflectors(operationUnit);
      }
    }

    public void RegisterPredefinedReflectors(ICatalogOperationUnit operationUnit)
    {
      if (operationUnit == null)
      {
        throw new ArgumentNullException("operationUnit");
      }

      var comparer = TPSReflectorComparer.Instance;
      // Keying by Name throws if two stored reflectors share a name.
      var databaseReflectors = operationUnit.Get<TPSReflector>().ToDictionary(r => r.Name);
      var neutralReflectors = Instance.GetReflectors();

      //match reflector names
      foreach (var neutralReflector in neutralReflectors)
      {
        TPSReflector databaseReflector;
        if (databaseReflectors.TryGetValue(neutralReflector.Name, out databaseReflector))
        {
          if (comparer.Equals(databaseReflector, neutralReflector))
          {
            continue;
          }

          // The format "#.00" keeps two decimals but drops a leading zero: 17.5 prints as "17.50"
          // and 0.5 as ".50".
          Logger.Warn("Update of prism constant for reflector '{0}' from {1:#.00}mm to {2:#.00}mm.", databaseReflector.Name, databaseReflector.Constant, neutralReflector.Constant);
          // Only Constant is copied onto the stored entity; its other fields are left as stored.
          databaseReflector.Constant = neutralReflector.Constant;
          operationUnit.Update(databaseReflector);
        }
        else
        {
          operationUnit.Put(neutralReflector, false);
        }
      }
    }

    /// <summary>
    /// Resolution steps up one parent culture per recursion. Example: for "de-CH" with no "de-CH"
    /// entry, the method recurses with "de". If "de" has no entry either, its parent is the
    /// invariant culture, so the neutral name is returned. Culture names are matched ignoring case.
    /// </summary>
    private static string GetDisplayName(object predefinedReflector, object culture)
    {
      var predefinedReflectorCast = (PredefinedReflector) predefinedReflector;
      var cultureCast = (CultureInfo) culture;
      if (cultureCast.Equals(CultureInfo.InvariantCulture))
      {
        return predefinedReflectorCast.NeutralName.Name;
      }

      var reflectorName = predefinedReflectorCast.AllNames.FirstOrDefault(nc => String.Equals(nc.Culture, cultureCast.Name, StringComparison.InvariantCultureIgnoreCase));
      if (reflectorName == null)
      {
        CultureInfo parentCulture = cultureCast.Parent;
        if (parentCulture.Equals(CultureInfo.InvariantCulture))
        {
          return predefinedReflectorCast.NeutralName.Name;
        }

        return GetDisplayName(predefinedReflector, parentCulture);
      }

      return reflectorName.Name;
    }

    private static TPSReflectorXml ReadAndValidate(object inputFileName)
    {
      XmlSchema schema = null;

      // The schema comes from a resource embedded in the assembly that defines
      // PredefinedReflector, not from disk.
      using (Stream stream = typeof(Alrinor.Sprout.Dom.Tps.PredefinedReflector).Assembly.GetManifestResourceStream("Alrinor.Sprout.Dom.Schemas.PredefinedReflectors.xsd"))
      {
        if (stream != null)
        {
          // The empty handler ignores problems while reading the schema itself.
          schema = XmlSchema.Read(stream, (s, a) => { });
        }
      }

      Exception firstValidationException = null;

      if (schema == null)
      {
        throw new InvalidOperationException("XML schema resource not found.");
      }

      XmlSchemaSet schemas = new XmlSchemaSet();
      schemas.Add(schema);

      var readerSettings = new XmlReaderSettings();
      readerSettings.Schemas = schemas;
      readerSettings.ValidationType = ValidationType.Schema;
      // Identity constraints make the schema's key and unique rules part of validation. Warnings
      // are reported, but the handler below discards them.
      readerSettings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints;

      // Only the first error that carries an exception is kept. Reading continues past it so the
      // serializer can finish the document.
      readerSettings.ValidationEventHandler += (s, a) =>
        {
          if (a.Severity != XmlSeverityType.Error)
          {
            return;
          }

          if (firstValidationException == null &&
              a.Exception != null)
          {
            firstValidationException = a.Exception;
          }
        };

      using (FileStream fileStream = File.OpenRead((string)inputFileName))
      using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(fileStream, readerSettings))
      {
        TPSReflectorXml xml = (TPSReflectorXml)new XmlSerializer(typeof(TPSReflectorXml)).Deserialize(xmlReader);

        // Validation errors are raised only after deserialization has finished. Any exception
        // thrown by the serializer itself surfaces earlier, from Deserialize.
        if (firstValidationException != null)
        {
          throw firstValidationException;
        }

        return xml;
      }
    }
  }
}

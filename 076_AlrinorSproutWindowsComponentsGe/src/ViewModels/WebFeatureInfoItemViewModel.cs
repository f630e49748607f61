/*
 * Holds the web feature-info result for one map position and lets the user view it or copy it into
 * the document. Changing SelectedWebFeatureInfoKind starts a GetFeatureInfo call, which asks the
 * tile source for that kind at the position's WGS84 coordinates. Byte results are decoded as plain
 * text or HTML. GeoJSON, GML/XML and ArcGIS query results are parsed by importers into an
 * attribute dictionary and entity list, which ProcessFeatureInfos stores. CopyToCodeTable and
 * CopyToLibrary turn the stored attributes and entities into operations and run them through the
 * catalog history, so each copy is one history step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

using GeoJSON.Net.Feature;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data.Esri;
using Alrinor.Sprout.Data.Gml.Import;
using Alrinor.Sprout.Data.Gml.Import.GeoJson;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

using Newtonsoft.Json;

using NLog;

using FeatureQueryResult = Esri.ArcGISRuntime.Data.FeatureQueryResult;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
  public sealed partial class WebFeatureInfoItemViewModel : BaseViewModel, Identifyable
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    private readonly IDocumentContext documentContext;
    /// <summary>
    /// Supplies both the displayed ordinate values and the WGS84 latitude and longitude sent with
    /// each feature-info request.
    /// </summary>
    private readonly ExtendedPosition extendedPosition;
    private readonly IServiceLayer serviceLayer;
    private readonly TileDefinition tileDefintion;
    private readonly ITileSource tileSource;
    private string html;
    private bool isLoading;
    private bool isRemoved;
    /// <summary>
    /// Bit flags of every kind already requested, so GetFeatureInfo fetches each kind at most once.
    /// </summary>
    private WebFeatureInfoKind queriedKind;
    private WebFeatureInfoKind selectedWebFeatureInfoKind;
    private string text;
    /// <summary>
    /// Attributes and entities are replaced only by a non-empty import result, so a later empty
    /// result leaves earlier data in place.
    /// </summary>
    private IDictionary<string, object> attributes;
    private IList<Entity> entities;
    private readonly string id;
    private readonly EnumViewModel webFeatureInfoEnumViewModel;

    public IDictionary<string, object> Attributes
    {
      get => attributes;
      private set => attributes = value;
    }

    public bool CanCopyToCodeTable
    {
      // Null-conditional comparison: a null dictionary gives a null count, and null > 0 is false.
      get => Attributes?.Count > 0;
    }

    public bool CanCopyToLibrary
    {
      get => Entities?.Count > 0;
    }

    public bool CanDisplayHtml
    {
      get => selectedWebFeatureInfoKind == WebFeatureInfoKind.Html;
    }

    public bool CanDisplayObject
    {
      // The object-based kinds all fill Attributes and Entities, so one object view serves every
      // one of them.
      get => selectedWebFeatureInfoKind == WebFeatureInfoKind.FeatureQueryResult ||
           selectedWebFeatureInfoKind == WebFeatureInfoKind.GeoJson ||
           selectedWebFeatureInfoKind == WebFeatureInfoKind.Gml ||
           selectedWebFeatureInfoKind == WebFeatureInfoKind.Xml;
    }

    public bool CanDisplayText
    {
      get => selectedWebFeatureInfoKind == WebFeatureInfoKind.Text;
    }

    public IList<Entity> Entities
    {
      get => entities;
      private set => entities = value;
    }

    public string FirstHeader
    {
      // Headers come from the current perspective's ordinate provider, so they follow that
      // provider's axis naming.
      get => documentContext.Perspective.OrdinateProvider.FirstHeader;
    }

    public double FirstValue
    {
      get => extendedPosition.FirstValue;
    }

    public string Html
    {
      get => html;

      set
      {
        if (string.Equals(value, html))
        {
          return;
        }

        html = value;
        NotifyOfPropertyChange(nameof(Html));
      }
    }

    public string Id
    {
      get => id;
    }

    public bool IsLoading
    {
      get => isLoading;

      set
      {
        if (value == isLoading)
        {
          return;
        }

        isLoading = value;
        NotifyOfPropertyChange(nameof(IsLoading));
      }
    }

    public bool IsRemoved
    {
      get => isRemoved;

      set
      {
        if (value == isRemoved)
        {
          return;
        }

        isRemoved = value;
        NotifyOfPropertyChange(nameof(IsRemoved));
      }
    }

    public string SecondHeader
    {
      get => documentContext.Perspective.OrdinateProvider.SecondHeader;
    }

    public double SecondValue
    {
      get => extendedPosition.SecondValue;
    }

    public WebFeatureInfoKind SelectedWebFeatureInfoKind
    {
      get => selectedWebFeatureInfoKind;

      set
      {
        if (selectedWebFeatureInfoKind == value)
        {
          return;
        }

        selectedWebFeatureInfoKind = value;
        NotifyOfPropertyChange(nameof(SelectedWebFeatureInfoKind));
        // The fetch runs only after listeners have seen the new selection, and only when the value
        // actually changed.
        OnSelectedWebFeatureInfoKindChanged();
      }
    }

    public string Text
    {
      get => text;

      set
      {
        if (string.Equals(value, text))
        {
          return;
        }

        text = value;
        NotifyOfPropertyChange(nameof(Text));
      }
    }

    public UnitSettings UnitSettings
    {
      // When there is no document context, default unit settings are used so bindings still get a
      // value.
      get => documentContext?.UnitSettings.Current ?? new UnitSettings();
    }

    public EnumViewModel WebFeatureInfoEnumViewModel
    {
      get => webFeatureInfoEnumViewModel;
    }

    public void CopyToCodeTable(object arg)
    {
      // A null operation means there are no attributes to build a code from, so nothing goes into
      // the history.
      Operation operation = GetCreateCodeOperation();

      if (operation == null)
      {
        return;
      }

      documentContext.Catalog.History.Do(operation);
    }

    public void CopyToLibrary(object arg)
    {
      if (Entities == null)
      {
        return;
      }

      if (Entities.Count == 0)
      {
        return;
      }

      // The code-table change, when there is one, comes first and is followed by one create
      // operation per entity. All of them are wrapped into a single history operation, so one undo
      // reverts the whole copy.
      List<Operation> operations = new List<Operation>();
      operations.AddIfNotNull(GetCreateCodeOperation());
      operations.AddRange(Entities.Select(entity => Operation.Factory.NewCreateOperation(entity)));
      documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
    }

    public void Remove(object arg)
    {
      IsRemoved = true;
    }

    internal ICode CreateCode()
    {
      // Without attributes there is nothing to define a code with, so null is returned; callers
      // treat null as "no code operation".
      if (Attributes == null || Attributes.Count == 0)
      {
        return null;
      }

      // The code kind is taken from the first entity only; with no entities it falls back to
      // CodeKind.Undefined.
      Code code = new Code(Name, ToCodeKind(Entities?.FirstOrDefault()));
      code.Attributes.AddRange(CreateCodeAttributes(Attributes));
      return code;
    }

    internal async Task<bool> GetFeatureInfo(CancellationToken cancellationToken)
    {
      // Requests are made only against a live project perspective; any other perspective, or a
      // disposed one, yields false.
      var perspective = documentContext?.Perspective as ProjectPerspective;

      if (perspective == null || perspective.IsDisposed)
      {
        return false;
      }

      // Example: after Text and Html were requested, queriedKind is Text|Html; selecting Html
      // gives (Text|Html)&Html == Html, so true returns without a new request.
      if ((queriedKind & selectedWebFeatureInfoKind) == selectedWebFeatureInfoKind)
      {
        return true;
      }

      // The kind is marked as queried before the await, so a second call for it while this one is
      // pending returns true at once. requestedKind is copied because the selection may change
      // during the await.
      queriedKind = queriedKind | selectedWebFeatureInfoKind;
      WebFeatureInfoKind requestedKind = selectedWebFeatureInfoKind;

      try
      {
        IsLoading = true;

        // The result type depends on the kind: a FeatureQueryResult for the ArcGIS kind, a byte
        // array for the others.
        object result = await tileSource.GetFeatureInfo(serviceLayer,
                                                        tileDefintion,
                                                        extendedPosition.WGS84Latitude,
                                                        extendedPosition.WGS84Longitude,
                                                        requestedKind,
                                                        cancellationToken);

        if (result == null)
        {
          return false;
        }

        // Each branch returns whether usable content arrived: non-empty text or HTML, or at least
        // one attribute for the object kinds.
        switch (requestedKind)
        {
          case WebFeatureInfoKind.Text:
            Text = ReadText(result as byte[]);
            return !string.IsNullOrEmpty(text);
          case WebFeatureInfoKind.Html:
            Html = ReadText(result as byte[]);
            return !string.IsNullOrEmpty(html);
          case WebFeatureInfoKind.FeatureQueryResult:
            ReadFeatureCollection(result as FeatureQueryResult);
            return Attributes?.Count > 0;
          case WebFeatureInfoKind.GeoJson:
            ReadGeoJson(result as byte[]);
            return Attributes?.Count > 0;
          case WebFeatureInfoKind.Gml:
          // GML and generic XML share the WFS importer.
          case WebFeatureInfoKind.Xml:
            ReadXml(result as byte[]);
            return Attributes?.Count > 0;
          default:
            return false;
        }
      }
      catch (Exception ex)
      {
        // Request and parse failures, including cancellation, are only logged at debug level and
        // reported as false.
        Logger.Debug(ex);
        return false;
      }
      finally
      {
        // Runs on every path, including the early returns and exceptions, so the loading indicator
        // is always cleared.
        IsLoading = false;
      }
    }

    /// <summary>
    /// Each attribute value's runtime type picks the column type: int and double become Real,
    /// everything else (strings, null, other numbers) becomes Text. For example, {"height": 12.5,
    /// "name": "A"} gives height as Real and name as Text.
    /// </summary>
    private static List<ICodeAttribute> CreateCodeAttributes(IDictionary<string, object> attributes)
    {
      List<ICodeAttribute> codeAttributes = new List<ICodeAttribute>();

      foreach (KeyValuePair<string, object> attribute in attributes)
      {
        CodeAttribute codeAttribute = new CodeAttribute(attribute.Key);

        switch (attribute.Value)
        {
          case int _:
            codeAttribute.AttributeType = CodeAttributeType.Real;
            break;
          case double _:
            codeAttribute.AttributeType = CodeAttributeType.Real;
            break;
          default:
            codeAttribute.AttributeType = CodeAttributeType.Text;
            break;
        }

        codeAttributes.Add(codeAttribute);
      }

      return codeAttributes;
    }

    /// <summary>
    /// Decides whether a kind may be offered for the given server, by checking the kind's flag in
    /// the server's supported WebFeatureInfoKind mask.
    /// </summary>
    private static bool FilterWebFeatureInfoKind(object arg, object serviceServer)
    {
      WebFeatureInfoKind kind = (WebFeatureInfoKind)arg;

      // Above the value 8, only GeoJson and FeatureQueryResult can pass; at or below it, only Xml
      // and Text can pass. Every other kind is rejected.
      if ((int)kind > 8)
      {
        if (kind == WebFeatureInfoKind.GeoJson)
        {
          if ((((IServiceServer)serviceServer).WebFeatureInfoKind & kind) != kind)
          {
            return false;
          }

          // GeoJson is offered only when the server also does not report the flag with value 8.
          return !(((int)((IServiceServer)serviceServer).WebFeatureInfoKind & 8) == 8);
        }

        if (kind != WebFeatureInfoKind.FeatureQueryResult)
        {
          return false;
        }

        return (((IServiceServer)serviceServer).WebFeatureInfoKind & kind) == kind;
      }

      if (kind == WebFeatureInfoKind.Xml ||
          kind == WebFeatureInfoKind.Text)
      {
        return (((IServiceServer)serviceServer).WebFeatureInfoKind & kind) == kind;
      }

      return false;
    }

    private static string ReadText(object bytes)
    {
      // Decodes the whole byte array as UTF-8; a null input gives null, which the callers treat as
      // empty.
      return bytes != null ? Encoding.UTF8.GetString(bytes as byte[], 0, (bytes as byte[]).Length) : null;
    }

    /// <summary>
    /// Checks the entity's interfaces in order and returns the kind of the first match, so an
    /// entity implementing several of them gets the earliest listed kind.
    /// </summary>
    private static CodeKind ToCodeKind(object entity)
    {
      switch (entity)
      {
        case ITechnicalPoint _:
          return CodeKind.Point;
        case ILine _:
          return CodeKind.Line;
        case IArea _:
          return CodeKind.Area;
        case IFigure _:
          return CodeKind.Figure;
      }

      return CodeKind.Undefined;
    }

    /// <summary>
    /// Instance form that binds the static filter to this item's tile source server.
    /// </summary>
    private bool FilterWebFeatureInfoKind(object arg)
    {
      return FilterWebFeatureInfoKind(arg, tileSource.ServiceServer);
    }

    private Operation GetCreateCodeOperation()
    {
      ICode code = CreateCode();

      if (code == null)
      {
        return null;
      }

      // The read unit is disposed when the block ends, so the lookup table is only read inside it.
      // SingleOrDefault throws if the catalog holds more than one CodeLookupTable.
      using (ICatalogOperationUnit catalogOperationUnit = (ICatalogOperationUnit)documentContext.Catalog.BeginRead())
      {
        CodeLookupTable clt = catalogOperationUnit.Get<CodeLookupTable>().SingleOrDefault();

        if (clt == null)
        {
          // With no table in the catalog, an empty one serves as the base for the clone and for
          // the modify operation.
          clt = new CodeLookupTable();
        }

        CodeTableBuilder builder = new CodeTableBuilder();
        CodeGroup codeGroup = CodeGroup.CreateDefaultCodeGroup();
        codeGroup.Codes.Add(code);
        builder.AddCodeGroup(codeGroup);
        // Duplicates in the default code group are removed before the group is merged into the
        // user-entered field code table.
        builder.RemoveDuplicatesFromDefaultCodeCroup();
        CodeLookupTable codeLookupTable = (CodeLookupTable)clt.CreateWritableClone();
        codeLookupTable.AddFieldCodeTable(DataSource.UserEntered, builder, true);
        // The modify operation swaps the original table for the changed writable clone, so the
        // change goes through history and can be undone.
        Operation operation = Operation.Factory.NewModifyOperation(clt, codeLookupTable);
        return operation;
      }
    }

    private void OnSelectedWebFeatureInfoKindChanged()
    {
      // The fetch is not awaited: Refresh runs at once and updates the Can* display properties for
      // the new kind, while the loaded data notifies its own properties when it arrives.
      _ = GetFeatureInfo(CancellationToken.None);
      Refresh();
    }

    private void ProcessFeatureInfos(IDictionary<string, object> attributes, IList<Entity> entities)
    {
      if (attributes.Count > 0)
      {
        Attributes = attributes;
        NotifyOfPropertyChange(nameof(Attributes));
        NotifyOfPropertyChange(nameof(CanCopyToCodeTable));
      }

      if (entities.Count > 0)
      {
        // Maps layer name to user-entered reference layer. TryAdd keeps the first layer when names
        // repeat.
        Dictionary<string, ILayer> referenceLayerMap = new Dictionary<string, ILayer>();

        if (documentContext.Perspective is ProjectPerspective projectPerspective)
        {
          // Only possible when the perspective is a ProjectPerspective; otherwise the map stays
          // empty and entity layers are left as imported.
          foreach (ILayer referenceLayer in projectPerspective.LayerProvider.ReferenceLayers.Where(
            l => l.DataSource().IsUserEntered()))
          {
            referenceLayerMap.TryAdd(referenceLayer.Name, referenceLayer);
          }
        }

        foreach (Entity entity in entities)
        {
          // Imported entities carry layers matched by name; points and features are re-pointed to
          // the project's existing layer of the same name. An entity whose layer name has no match
          // keeps its imported layer.
          if (entity is ITechnicalPoint tp)
          {
            IAbstractPoint ap = tp.AbstractPoint;

            if (ap.Layer != null && referenceLayerMap.TryGetValue(ap.Layer.Name, out ILayer layer))
            {
              ap.Layer = layer;
            }
          }
          else if (entity is IFeature f)
          {
            if (f.Layer != null && referenceLayerMap.TryGetValue(f.Layer.Name, out ILayer layer))
            {
              f.Layer = layer;
            }
          }
        }

        Entities = entities;
        NotifyOfPropertyChange(nameof(Entities));
        NotifyOfPropertyChange(nameof(CanCopyToLibrary));
      }
    }

    private void ReadFeatureCollection(FeatureQueryResult featureQueryResult)
    {
      if (featureQueryResult == null)
      {
        return;
      }

      try
      {
        // Importer failures and exceptions are swallowed, leaving earlier Attributes and Entities
        // unchanged.
        if (ArcGISFeatureImport.TryCreateEntities(featureQueryResult,
                                                  DataSource.UserEntered,
                                                  out IList<Entity> entities,
                                                  out IDictionary<string, object> attributes))
        {
          ProcessFeatureInfos(attributes, entities);
        }
      }
      catch (Exception ex)
      {
        Logger.Debug(ex);
      }
    }

    private void ReadGeoJson(byte[] bytes)
    {
      if (bytes == null)
      {
        return;
      }

      try
      {
        using (MemoryStream stream = new MemoryStream(bytes))
        {
          using (var reader = new StreamReader(stream))
          {
            // The whole payload is read as a string and deserialized as a GeoJSON
            // FeatureCollection; any other JSON shape throws or gives null and is ignored.
            FeatureCollection fc = JsonConvert.DeserializeObject<FeatureCollection>(reader.ReadToEnd());

            if (fc != null)
            {
              IList<Entity> entities = null;
              IDictionary<string, object> attributes = null;

              if (GeoJSONImport.TryCreateEntities(fc,
                                                  Name,
                                                  DataSource.UserEntered,
                                                  out entities,
                                                  out attributes))
              {
                ProcessFeatureInfos(attributes, entities);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Debug(ex);
      }
    }

    private void ReadXml(byte[] bytes)
    {
      if (bytes == null)
      {
        return;
      }

      try
      {
        using (MemoryStream stream = new MemoryStream(bytes))
        {
          // DTDs in the response are skipped rather than processed, so documents that declare one
          // still parse.
          using (XmlReader reader = XmlReader.Create(stream,
                                                     new XmlReaderSettings
                                                     {
                                                       DtdProcessing = DtdProcessing.Ignore
                                                     }))
          {
            // The whole document is loaded into memory before the reader closes; the WFS importer
            // then works on the XElement tree alone.
            XElement root = XElement.Load(reader);
            reader.Close();

            if (WfsImport.TryGetEntities(root,
                                         Name,
                                         DataSource.UserEntered,
                                         out IList<Entity> entities,
                                         out IDictionary<string, object> attributes))
            {
              ProcessFeatureInfos(attributes, entities);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Debug(ex);
      }
    }
  }
}

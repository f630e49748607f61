/*
 * Imports features from a WFS server, or from one GML fragment, into the catalog as points, lines,
 * areas and figures. Import first builds a Code from the server's feature type description,
 * turning leaf schema elements into Text, Int or Real attributes. It then fetches the features,
 * picks a GML 3.1.1 or 3.2.1 reader from the namespace, and builds one code instance per feature
 * member. That instance is shared by every entity made from the member's geometry. CreateEntities
 * dispatches on the geometry element name, applies the optional bounding box and wraps each shape
 * with WGS84 CRS, data source and layer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial.Wfs;
using Alrinor.Sprout.Data.Gml.Base;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.Gml.Import
{
	public sealed partial class WfsImport
	{
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Catalog that Import writes into; set once by the constructor, which rejects null.
		/// </summary>
		private readonly DataContext dataContext;
		/// <summary>
		/// Server used both for the feature type description and for the feature request itself.
		/// </summary>
		private readonly WfsServer wfsServer;

		/// <summary>
		/// Never returns null: when the description is missing or has no matching element, the Code
		/// carries only the feature title and no attributes.
		/// </summary>
		private static Code CreateCode(object wfsServer, object wfsFeature)
		{
			if (wfsServer == null) throw new ArgumentNullException(nameof(wfsServer));
			if (wfsFeature == null) throw new ArgumentNullException(nameof(wfsFeature));

			// The null-conditional makes a null description give a null element; the first
			// descendant named "element" in any casing is taken as the attribute schema root.
			var xmlElement = ((WfsServer)wfsServer).DescribeFeatureType((WfsFeature)wfsFeature)?
				.Descendants().FirstOrDefault(e => string.Equals(e.Name.LocalName, "Element", StringComparison.InvariantCultureIgnoreCase));

			Code code = new Code(((WfsFeature)wfsFeature).Title);
			if (xmlElement == null) return code;

			List<ICodeAttribute> codeAttributes = CreateCodeAttributes(xmlElement).ToList();

			if (codeAttributes.Count > 0)
			{
				code.Attributes.AddRange(codeAttributes);
			}

			return code;
		}

		/// <summary>
		/// Only leaf descendants are read, in document order, which decides which mandatory
		/// attribute Import finds first. A leaf needs a non-empty name, a non-empty type and a type
		/// that maps to a known kind; otherwise it is skipped without error.
		/// </summary>
		private static IEnumerable<ICodeAttribute> CreateCodeAttributes(object content)
		{
			List<ICodeAttribute> codeAttributes = new List<ICodeAttribute>();

			foreach (XElement element in ((XContainer)content).Descendants()
						.Where(e => !e.HasElements))
			{
				XAttribute attrName = element.Attribute("name");
				if(string.IsNullOrEmpty(attrName?.Value) == true) continue;
				XAttribute attrType = element.Attribute("type");
				if (string.IsNullOrEmpty(attrType?.Value) == true) continue;

				var codeAttributeType = ToCodeAttributeType(attrType.Value);
				if(codeAttributeType == CodeAttributeType.Undefined) continue;

				CodeAttribute codeAttribute = new CodeAttribute(attrName.Value, codeAttributeType);

				// Parsed with the invariant culture; minOccurs="1" makes the attribute Mandatory,
				// while a missing, zero or unparseable value leaves the default kind.
				XAttribute minOccurs = element.Attribute("minOccurs");
				if (string.IsNullOrEmpty(minOccurs?.Value) == false &&
				    int.TryParse(minOccurs.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out int result) &&
				    result > 0)
				{
					codeAttribute.AttributeKind = CodeAttributeKind.Mandatory;
				}

				codeAttributes.Add(codeAttribute);
			}

			return codeAttributes;
		}

		/// <summary>
		/// Returns null when there are no attribute definitions or no elements, so the entities
		/// then carry no code instance.
		/// </summary>
		private static ICodeInstance CreateCodeInstance(object name, object dataSource, ICollection<ICodeAttribute> codeAttributes, IEnumerable<XElement> xmlElements)
		{
			if (codeAttributes == null || codeAttributes.Count == 0 || xmlElements == null) return null;

			CodeInstance codeInstance = new CodeInstance((string)name, (IDataSource)dataSource);
			Dictionary<string, string> values = new Dictionary<string, string>();

			// Builds a local-name to text map; TryAdd keeps the first element when a name repeats.
			foreach (XElement xmlElement in xmlElements)
			{
				values.TryAdd(xmlElement.Name.LocalName, xmlElement.Value);
			}

			// Only defined attributes are copied; leaf values with no matching definition are
			// ignored.
			foreach (ICodeAttribute codeAttribute in codeAttributes)
			{
				if (values.TryGetValue(codeAttribute.Name, out string value))
				{
					object attributeValue = null;
					switch (codeAttribute.AttributeType)
					{
						// A value that does not parse for its declared type is dropped rather than
						// stored as text: "12" becomes int 12, but "12.5" in an Int attribute is
						// skipped.
						case CodeAttributeType.Int:
							if (int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out int intValue))
								attributeValue = intValue;
							break;
						case CodeAttributeType.Real:
							if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out double doubleValue))
								attributeValue = doubleValue;
							break;
						default:
							attributeValue = value;
							break;
					}

					if (attributeValue == null) continue;

					// The dictionary is only created once a value survives conversion.
					if (codeInstance.Attributes == null) codeInstance.Attributes = new Dictionary<string, object>();
					codeInstance.Attributes.TryAdd(codeAttribute.Name, attributeValue);
				}
			}

			return codeInstance;
		}

		/// <summary>
		/// Text before the first colon is removed as a prefix, so "xs:string" is looked up as
		/// "string"; a leading colon at index 0 is kept. The lookup is case-sensitive and matches
		/// on hash value only; anything outside the three sets is Undefined, which
		/// CreateCodeAttributes discards.
		/// </summary>
		private static CodeAttributeType ToCodeAttributeType(object value)
		{
			int index = ((string)value).IndexOf(":", StringComparison.InvariantCulture);
			if (index > 0) value = ((string)value).Substring(index + 1);

			switch (ComputeStringHash((string)value))
			{
				case 398550328u:
				case 799079693u:
				case 1293334960u:
				case 1564253156u:
				case 1644907930u:
				case 1710517951u:
				case 1873848756u:
				case 2434290391u:
				case 2907156581u:
				case 3068376112u:
				case 3405183167u:
				case 3564297305u:
				case 3639077707u:
					return CodeAttributeType.Text;

				case 735213196u:
				case 1267369691u:
				case 1342994660u:
				case 1412591975u:
				case 1683620383u:
				case 1906278180u:
				case 2282863728u:
				case 2515107422u:
				case 2581230783u:
				case 2673764304u:
				case 3122818005u:
				case 3218261061u:
				case 3270303571u:
					return CodeAttributeType.Int;

				case 520654156u:
				case 2699759368u:
				case 2797886853u:
					return CodeAttributeType.Real;
			}

			return CodeAttributeType.Undefined;
		}

		/// <summary>
		/// Starts from a fixed 32-bit seed, then for each character XORs it in and multiplies by a
		/// fixed constant. The multiplication wraps around in unchecked arithmetic; null and empty
		/// strings both return the seed.
		/// </summary>
		private static uint ComputeStringHash(string text)
		{
			uint hash = 2166136261u;
			if (text != null)
			{
				foreach (char character in text)
				{
					hash = unchecked((hash ^ character) * 16777619u);
				}
			}

			return hash;
		}

		/// <summary>
		/// Used when there is no schema: tries int first, then double, and falls back to the
		/// original string. Examples: "42" gives int 42, "3.5" gives double 3.5, and "abc" stays a
		/// string. NumberStyles.Any also accepts group separators, so "1,000" becomes 1000; null or
		/// empty input is returned unchanged.
		/// </summary>
		private static object ToCodeAttributeValue(object value)
		{
			if (string.IsNullOrEmpty((string)value))
				return value;

			if (int.TryParse((string)value, NumberStyles.Any, CultureInfo.InvariantCulture, out int intValue))
				return intValue;

			if (double.TryParse((string)value, NumberStyles.Any, CultureInfo.InvariantCulture, out double doubleValue))
				return doubleValue;

			return value;
		}

		public WfsImport(DataContext dataContext, WfsServer wfsServer)
		{
			this.dataContext = dataContext ?? throw new ArgumentNullException(nameof(dataContext));
			this.wfsServer = wfsServer ?? throw new ArgumentNullException(nameof(wfsServer));
		}

		/// <summary>
		/// Both out collections are always non-null, even when false is returned. Returns true if
		/// any entity was built or any non-GML leaf attribute was found.
		/// </summary>
		public static bool TryGetEntities(XElement xmlElement, string sourceName, IDataSource dataSource, out IList<Entity> entities,
										   out IDictionary<string, object> attributes)
		{
			entities = new List<Entity>();
			attributes = new Dictionary<string, object>();
			if (xmlElement == null) return false;

			Layer layer = new Layer { Name = sourceName, LayerKind = LayerKind.Thematic, Style = GetFeatureStyle(), DataSource = dataSource };

			// A schemaLocation attribute replaces this default with its raw value. Only an exact
			// match with the default selects the 3.1.1 reader; any other value selects 3.2.1.
			string gmlNamespace = "http://www.opengis.net/gml";
			XAttribute xmlSchemaLocation =
				xmlElement.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, "schemaLocation", StringComparison.InvariantCultureIgnoreCase));
			if (!string.IsNullOrEmpty(xmlSchemaLocation?.Value))
				gmlNamespace = xmlSchemaLocation.Value;

			List<XElement> xmlElements = xmlElement.Descendants().ToList();

			// Leaf elements outside the GML namespace become untyped attributes; the first
			// occurrence of a local name wins.
			foreach (XElement xmlElement1 in xmlElements.Where(e => !e.HasElements))
			{
				if (string.IsNullOrEmpty(xmlElement1.Name.LocalName)) continue;
				if (string.Equals(xmlElement1.Name.NamespaceName, gmlNamespace)) continue;

				attributes.TryAdd(xmlElement1.Name.LocalName, ToCodeAttributeValue(xmlElement1.Value));
			}

			ICodeInstance codeInstance = null;
			if (attributes.Count > 0)
			{
				// One instance holds the same attributes dictionary that is returned, so it is
				// shared by all entities built below.
				CodeInstance attributeInstance = new CodeInstance(sourceName, dataSource);
				attributeInstance.Attributes = attributes;
				codeInstance = attributeInstance;
			}

			GmlImport gmlImport;
			if (string.Equals(gmlNamespace, "http://www.opengis.net/gml"))
				gmlImport = new Gml311Import();
			else
				gmlImport = new Gml321Import();

			// Each non-leaf element is narrowed to its topmost descendants in the GML namespace.
			// Candidates without an srsName, with an unparseable EPSG code or with an invalid
			// conversion to EPSG 4326 are skipped.
			foreach (XElement xmlElement2 in xmlElements.Where(e => e.HasElements)
										.SelectMany(el => DescendantsByNamespace(el, gmlNamespace)))
			{
				if (!xmlElement2.HasAttributes) continue;

				XAttribute srsName = xmlElement2.Attribute("srsName");
				if (srsName == null || string.IsNullOrEmpty(srsName.Value)) continue;

				if (!Base.Extensions.TryGetSrsCode(srsName.Value, out int epsgCode)) continue;

				Converter converter = new Converter(epsgCode, 4326);
				if (!converter.IsValid) continue;

				// An undefined box means no spatial filtering here.
				IEnumerable<Entity> source = CreateEntities(xmlElement2, gmlImport, converter, AxisAlignedBox.UndefinedBox, dataSource, layer, codeInstance);
				if (source == null) continue;

				foreach (Entity entity in source)
				{
					entities.AddIfNotNull(entity);
				}

				// Stops after the first candidate that gives a non-null sequence, even if every
				// entity in it was null.
				break;
			}

			if (entities.Count > 0) return true;

			return attributes.Count > 0;
		}

		/// <summary>
		/// Only a null wfsFeature throws; every later failure is caught and returned in the result.
		/// countImportedEntities stays 0 unless entities were built.
		/// </summary>
		public ImportResult Import(WfsFeature wfsFeature, IPosition southWestSelectionCorner,
									IPosition northEastSelectionCorner, int maxNumberOfFeatures, out int countImportedEntities)
		{
			countImportedEntities = 0;
			if (wfsFeature == null) throw new ArgumentNullException(nameof(wfsFeature));

			string featureName = wfsFeature.Name;
			int index = featureName.IndexOf(":", StringComparison.InvariantCulture);
			// The namespace prefix is removed so the name can be matched against member local
			// names in the response.
			if (index > 0) featureName = featureName.Substring(index + 1);

			DataSource dataSource = new DataSource
			{
				Name = !string.IsNullOrEmpty(wfsFeature.Title) ? wfsFeature.Title : featureName, DataFormat = "WFS Server",
				Version = ToVersionInfo(wfsServer.WfsVersion)
			};
			ImportResult importResult = new ImportResult();
			importResult.DataSource = dataSource;
			Layer layer = new Layer { Name = dataSource.Name, LayerKind = LayerKind.Thematic, Style = GetFeatureStyle(), DataSource = dataSource };

			XElement value = null;
			try
			{
				AxisAlignedBox boundingBox = AxisAlignedBox.UndefinedBox;
				// The box is built only when both corners have XY. A Z that is NaN or almost zero
				// is widened to an infinite bound, so corners (7,46,0) and (8,47,0) give a box
				// with Z from -infinity to +infinity that does not filter by height.
				if (southWestSelectionCorner != null && southWestSelectionCorner.HasXY() &&
					northEastSelectionCorner != null && northEastSelectionCorner.HasXY())
				{
					boundingBox = new AxisAlignedBox(
						new Vector3D(southWestSelectionCorner.X, southWestSelectionCorner.Y,
							double.IsNaN(southWestSelectionCorner.Z) || MathPrecision.AlmostZero(southWestSelectionCorner.Z)
								? double.NegativeInfinity
								: southWestSelectionCorner.Z),
						new Vector3D(northEastSelectionCorner.X, northEastSelectionCorner.Y,
							double.IsNaN(northEastSelectionCorner.Z) || MathPrecision.AlmostZero(northEastSelectionCorner.Z)
								? double.PositiveInfinity
								: northEastSelectionCorner.Z));
				}

				Code code = CreateCode(wfsServer, wfsFeature);
				if (code == null) return importResult;

				// The first mandatory attribute in schema order, or null when none is mandatory,
				// is passed by name to GetFeature. Corners are passed only when they have XY.
				ICodeAttribute codeAttribute = code.Attributes.FirstOrDefault(a => a.AttributeKind == CodeAttributeKind.Mandatory);

				value = wfsServer.GetFeature(wfsFeature, codeAttribute?.Name, 0, maxNumberOfFeatures,
					southWestSelectionCorner != null && southWestSelectionCorner.HasXY() ? southWestSelectionCorner : null,
					northEastSelectionCorner != null && northEastSelectionCorner.HasXY() ? northEastSelectionCorner : null);
				if (value == null) return importResult;

				// The default depends on the WFS version, but a schemaLocation attribute in the
				// response overrides it.
				string gmlNamespace = NamespaceName(wfsServer.WfsVersion);
				XAttribute schemaLocation = value.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName,
					"schemaLocation", StringComparison.InvariantCultureIgnoreCase));
				if (!string.IsNullOrEmpty(schemaLocation?.Value)) gmlNamespace = schemaLocation.Value;

				// Both readers are told the native system is geographic and take the feature's
				// axis-order flag.
				GmlImport gmlImport;
				if (string.Equals(gmlNamespace, "http://www.opengis.net/gml"))
				{
					Gml311Import gml311Import = new Gml311Import();
					gml311Import.NativeCoordinateSystemKind = CoordinateSystemKind.Geographic;
					gml311Import.InversedWGS84AxisOrder = wfsFeature.InversedWGS84AxisOrder;
					gmlImport = gml311Import;
				}
				else
				{
					Gml321Import gml321Import = new Gml321Import();
					gml321Import.NativeCoordinateSystemKind = CoordinateSystemKind.Geographic;
					gml321Import.InversedWGS84AxisOrder = wfsFeature.InversedWGS84AxisOrder;
					gmlImport = gml321Import;
				}

				// All catalog writes happen inside this unit, which is disposed when the block
				// ends, including when an exception propagates to the catch below.
				using (ICatalogOperationUnit catalogOperationUnit = dataContext.Catalog.BeginReadWrite())
				{
					List<Entity> entities = new List<Entity>();

					// Members are matched by exact, case-sensitive local name, and their namespace
					// is ignored. Their fields are the descendants in the member's own namespace:
					// leaves feed the code instance and non-leaves are searched for geometry.
					foreach (XElement wfsMember in value.Descendants().Where(e => string.Equals(e.Name.LocalName, featureName)))
					{
						List<XElement> xmlElements = wfsMember.Descendants()
							.Where(e => string.Equals(wfsMember.Name.NamespaceName, e.Name.NamespaceName)).ToList();

						ICodeInstance codeInstance = CreateCodeInstance(wfsFeature.Title, dataSource, code.Attributes,
							xmlElements.Where(e => !e.HasElements));

						foreach (XElement gmlElement in xmlElements.Where(e => e.HasElements)
									.SelectMany(el => DescendantsByNamespace(el, gmlNamespace)))
						{
							// Unlike TryGetEntities, every geometry uses the feature's own
							// converter instead of one built from srsName.
							IEnumerable<Entity> source = CreateEntities(gmlElement, gmlImport, wfsFeature.Converter, boundingBox, dataSource, layer, codeInstance);
							if (source != null)
							{
								entities.AddRange(source.WhereNotNull());
							}
						}
					}

					countImportedEntities = entities.Count;
					if (countImportedEntities > 0)
					{
						// An existing lookup table is reused, or a new one is created.
						// SingleOrDefault throws when there is more than one, and that exception
						// ends in the catch below.
						CodeLookupTable codeLookupTable = catalogOperationUnit.Get<CodeLookupTable>()
								.SingleOrDefault<CodeLookupTable>() ??
											new CodeLookupTable();
						CodeTableBuilder codeTableBuilder = new CodeTableBuilder();
						CodeGroup codeGroup = CodeGroup.CreateDefaultCodeGroup();

						// Each entity kind is written separately with the same code group and
						// code.
						Base.Extensions.Put<TechnicalPoint>(catalogOperationUnit, entities, codeGroup, code);
						Base.Extensions.Put<Line>(catalogOperationUnit, entities, codeGroup, code);
						Base.Extensions.Put<Area>(catalogOperationUnit, entities, codeGroup, code);
						Base.Extensions.Put<Figure>(catalogOperationUnit, entities, codeGroup, code);

						codeTableBuilder.AddCodeGroup(codeGroup);
						// The data source's code table is registered before the lookup table is
						// saved.
						codeLookupTable.AddFieldCodeTable(dataSource, codeTableBuilder, true);
						catalogOperationUnit.Put<CodeLookupTable>(codeLookupTable, true);
						importResult.HasDataImported = true;
					}
				}
			}
			catch (Exception ex)
			{
				// The response XML is logged at debug level only when it was already fetched.
				importResult.HasDataImported = false;
				importResult.Exception = ex;
				Logger.Error<Exception>(ex);
				if (value != null) Logger.Debug(() => value.ToString());
			}

			return importResult;
		}

		/// <summary>
		/// An undefined box accepts everything; otherwise any ContainmentKind other than the enum's
		/// default value counts as inside.
		/// </summary>
		private static bool CanImport(object shape, AxisAlignedBox boundingBox)
		{
			if (shape == null) return false;
			return boundingBox.IsUndefined || boundingBox.Contains(((IShape)shape).GetBoundingBox()) != default(ContainmentKind);
		}

		private static bool CanImportPoint(object point, AxisAlignedBox boundingBox)
		{
			if (point == null) return false;
			return boundingBox.IsUndefined || boundingBox.Contains(new Vector3D(((IPoint3)point).GetX(), ((IPoint3)point).GetY(), ((IPoint3)point).GetZ())) != default(ContainmentKind);
		}

		/// <summary>
		/// Rejects only when all three coordinates are NaN, so a 2D point with NaN Z still passes.
		/// </summary>
		private static bool CanImport(double x, double y, double z, AxisAlignedBox boundingBox)
		{
			if (double.IsNaN(x) && double.IsNaN(y) && double.IsNaN(z))
			{
				return false;
			}

			return boundingBox.IsUndefined || boundingBox.Contains(new Vector3D(x, y, z)) != default(ContainmentKind);
		}

		/// <summary>
		/// Dispatches on the upper-cased local name, so geometry names match in any casing. Returns
		/// null when the reader fails, the box filter rejects the shape, or the type is
		/// unsupported. The multi cases return lazy sequences that run when the caller enumerates
		/// them.
		/// </summary>
		private static IEnumerable<Entity> CreateEntities(object gmlElement, object gmlImport, object converter, AxisAlignedBox boundingBox,
														   object dataSource, object layer, object codeInstance)
		{
			XElement element = (XElement)gmlElement;
			GmlImport import = (GmlImport)gmlImport;
			Converter coordinateConverter = (Converter)converter;
			IDataSource source = (IDataSource)dataSource;
			ILayer featureLayer = (ILayer)layer;
			ICodeInstance instance = (ICodeInstance)codeInstance;

			double x, y, z;
			IList<IPoint3> points;
			ICurve curve;
			Alrinor.Sprout.Geometry.Shapes.Polygon polygon;
			IList<IShape> shapes;

			switch (element.Name.LocalName.ToUpperInvariant())
			{
				case "POINT":
					if (!import.TryGetCoordinates(element, coordinateConverter, out x, out y, out z) || !CanImport(x, y, z, boundingBox))
						return null;
					return new Entity[] { CreateTechnicalPoint(x, y, z, source, featureLayer, instance) };
				case "MULTIPOINT":
					// An empty point list counts as failure.
					if (!import.TryGetPoints(element, coordinateConverter, out points) || points.Count == 0)
						return null;
					return points.Where(p => CanImportPoint(p, boundingBox))
						.Select(p => CreateTechnicalPoint(p.GetX(), p.GetY(), p.GetZ(), source, featureLayer, instance));
				case "LINEARRING":
					if (!import.TryGetCurveFromLinearRing(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					// Linear rings must also lie fully inside the box, not just pass CanImport,
					// unless the box reports IsNaN.
					if (!boundingBox.IsNaN && boundingBox.Contains(curve.GetBoundingBox()) != ContainmentKind.Contains)
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "RING":
					if (!import.TryGetCurveFromRing(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "LINESTRING":
					if (!import.TryGetCurveFromLineString(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "LINESTRINGSEGMENT":
					if (!import.TryGetCurveFromLineStringSegment(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "CIRCLE":
					if (!import.TryGetCurveFromCircle(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "CIRCLEBYCENTERPOINT":
					if (!import.TryGetCurveFromCircleByCenterPoint(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "ARC":
					if (!import.TryGetCurveFromArc(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "ARCSTRING":
					if (!import.TryGetCurveFromArcString(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "CURVE":
					if (!import.TryGetCurveFromCurve(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "COMPOSITECURVE":
					if (!import.TryGetCurveFromCompositeCurve(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "MULTICURVE":
					if (!import.TryGetCurveFromMultiCurve(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "MULTILINESTRING":
					if (!import.TryGetCurveFromMultiLineString(element, coordinateConverter, out curve) || !CanImport(curve, boundingBox))
						return null;
					return new Entity[] { CreateLine(curve, source, featureLayer, instance) };
				case "POLYGON":
					if (!import.TryGetPolygon(element, coordinateConverter, out polygon) || !CanImport(polygon, boundingBox))
						return null;
					return new Entity[] { CreateArea(polygon, source, featureLayer, instance) };
				case "MULTIPOLYGON":
					if (!import.TryGetPolygons(element, coordinateConverter, out shapes) || shapes == null)
						return null;
					return shapes.Where(p => CanImport(p, boundingBox))
						.Select(p => CreateArea(p, source, featureLayer, instance));
				case "MULTISURFACE":
					// Polygons become areas; every other shape becomes a figure.
					if (!import.TryGetMultiShape(element, coordinateConverter, out shapes))
						return null;
					return shapes.Where(s => CanImport(s, boundingBox))
						.Select(s => s is Alrinor.Sprout.Geometry.Shapes.Polygon
							? (Entity)CreateArea(s, source, featureLayer, instance)
							: CreateFigure(s, source, featureLayer, instance));
				default:
					// Unsupported geometry is logged at info level and skipped, not treated as an
					// error.
					Logger.Info("The element of type {0} is currently not supported.", element.Name.LocalName);
					return null;
			}
		}

		/// <summary>
		/// An element in the namespace is returned itself without descending further; otherwise its
		/// children are searched recursively in document order. For ns:geom &gt; gml:Point &gt;
		/// gml:pos, only the Point is returned, and a subtree with no match gives an empty list.
		/// </summary>
		private static IEnumerable<XElement> DescendantsByNamespace(object element, object namespaceName)
		{
			List<XElement> xmlElements = new List<XElement>();
			if (string.Equals(((XElement)element).Name.NamespaceName, (string)namespaceName))
			{
				xmlElements.Add((XElement)element);
				return xmlElements;
			}

			if (((XElement)element).HasElements)
			{
				foreach (XElement childElement in ((XContainer)element).Elements())
				{
					xmlElements.AddRange(DescendantsByNamespace(childElement, namespaceName));
				}
			}

			return xmlElements;
		}

		/// <summary>
		/// The seed is the current second (0 to 59), so calls within the same second pick the same
		/// colour. Transparent colours are excluded, the stroke uses the chosen colour and the
		/// shading uses its inverse.
		/// </summary>
		private static FeatureStyle GetFeatureStyle()
		{
			Random random = new Random(DateTime.Now.Second);
			List<PredefinedColor> list = PredefinedColor.Colors.Where(p => !p.Color.IsTransparent()).ToList();
			PredefinedColor predefinedColor = list.ElementAtOrDefault(random.Next(list.Count));
			FeatureStyle featureStyle = new FeatureStyle
			{
				StrokeColor = predefinedColor.Color
			};
			featureStyle.ShadingColor = predefinedColor.Color.Invert();
			return featureStyle;
		}

		/// <summary>
		/// Version 1.0.0 gives the GML namespace and every other version gives the WFS namespace; a
		/// response schemaLocation overrides either.
		/// </summary>
		private static string NamespaceName(WfsVersion wfsVersion)
		{
			if (wfsVersion == WfsVersion.Version100) return "http://www.opengis.net/gml";
			return "http://www.opengis.net/wfs";
		}

		/// <summary>
		/// Maps the enum to major.minor.revision, for example Version113 to 1.1.3; Unknown and any
		/// unlisted value give 0.0.0.
		/// </summary>
		private static VersionInfo ToVersionInfo(WfsVersion wfsVersion)
		{
			VersionInfo versionInfo = new VersionInfo();
			switch (wfsVersion)
			{
				case WfsVersion.Version100:
					versionInfo.Major = 1;
					versionInfo.Minor = 0;
					versionInfo.Revision = 0;
					return versionInfo;
				case WfsVersion.Version110:
					versionInfo.Major = 1;
					versionInfo.Minor = 1;
					versionInfo.Revision = 0;
					return versionInfo;
				case WfsVersion.Version113:
					versionInfo.Major = 1;
					versionInfo.Minor = 1;
					versionInfo.Revision = 3;
					return versionInfo;
				case WfsVersion.Version200:
					versionInfo.Major = 2;
					versionInfo.Minor = 0;
					versionInfo.Revision = 0;
					return versionInfo;
				case WfsVersion.Version201:
					versionInfo.Major = 2;
					versionInfo.Minor = 0;
					versionInfo.Revision = 1;
					return versionInfo;
				case WfsVersion.Version202:
					versionInfo.Major = 2;
					versionInfo.Minor = 0;
					versionInfo.Revision = 2;
					return versionInfo;
				case WfsVersion.Unknown:
				default:
					versionInfo.Major = 0;
					versionInfo.Minor = 0;
					versionInfo.Revision = 0;
					return versionInfo;
			}
		}

		/// <summary>
		/// Shapes are tagged WGS84 because the readers produce geographic coordinates. The same
		/// code instance object is shared by every entity from one member, and a null instance
		/// leaves CodeInstances null.
		/// </summary>
		private static Area CreateArea(object shape, object dataSource, object layer, object codeInstance)
		{
			return new Area
			{
				Shape = (IShape)shape,
				CRS = new Alrinor.Sprout.Dom.CoordinateReferenceSystem(Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84),
				DataSource = (IDataSource)dataSource,
				Layer = (ILayer)layer,
				CodeInstances = codeInstance != null ? new List<ICodeInstance>()
				{
					(ICodeInstance) codeInstance
				} : null
			};
		}

		/// <summary>
		/// Same wrapping as CreateArea, used for non-polygon surface shapes.
		/// </summary>
		private static Figure CreateFigure(object shape, object dataSource, object layer, object codeInstance)
		{
			return new Figure
			{
				Shape = (IShape)shape,
				CRS = new Alrinor.Sprout.Dom.CoordinateReferenceSystem(Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84),
				DataSource = (IDataSource)dataSource,
				Layer = (ILayer)layer,
				CodeInstances = codeInstance != null ? new List<ICodeInstance>()
				{
					(ICodeInstance) codeInstance
				} : null
			};
		}

		/// <summary>
		/// Same wrapping as CreateArea, used for every curve type.
		/// </summary>
		private static Line CreateLine(object shape, object dataSource, object layer, object codeInstance)
		{
			return new Line
			{
				Shape = (IShape)shape,
				CRS = new Alrinor.Sprout.Dom.CoordinateReferenceSystem(Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84),
				DataSource = (IDataSource)dataSource,
				Layer = (ILayer)layer,
				CodeInstances = codeInstance != null ? new List<ICodeInstance>()
				{
					(ICodeInstance) codeInstance
				} : null
			};
		}

		/// <summary>
		/// A NaN Z gives an XY point with Z kept as NaN; any other Z gives XYZ, so (1,2) is XY and
		/// (1,2,3) is XYZ.
		/// </summary>
		private static Point3 CreatePoint3(double x, double y, double z = double.NaN)
		{
			DimensionKind dimensionKind = double.IsNaN(z) ? DimensionKind.XY : DimensionKind.XYZ;
			return new Point3(x, y, dimensionKind != DimensionKind.XY ? z : double.NaN, dimensionKind);
		}
	}
}

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Linq;
	using System.Net;
	using System.Security;
	using System.Xml;
	using System.Xml.Serialization;

	using Alrinor.Sprout.Extensions;

	/// <summary>
	/// Represents an OGC compatible WMTS service.
	/// </summary>
	/// <remarks>
	/// The WMTS server title, abstract and fees are set according to returned service identification.
	/// </remarks>
	public sealed class WmtsServer : ServiceServer
	{
		/// <summary>
		/// The collection of operations along with its parameter format(KVP, SOAP or RESTful) for GetTile.
		/// </summary>
		private readonly IDictionary<WmtsOperationEncoding, string> wmtsGetTileOperations;

		/// <summary>
		/// The collection of WMTS Tile Matrix sets.
		/// </summary>
		private readonly IDictionary<string, WmtsTileMatrixSet> wmtsTileMatrixSets;

		/// <summary>
		/// The WMTS service access constraints.
		/// </summary>
		private string accessConstraints;

		/// <summary>
		/// The collection of layers available via this server.
		/// </summary>
		private readonly IDictionary<string, WmtsLayer> layers;

		/// <summary>
		/// The WMTS version implemented by this server.
		/// </summary>
		private WmtsVersion wmtsVersion;

		/// <summary>
		/// Initializes a new instance of the <see cref="WmtsServer" /> class.
		/// </summary>
		/// <param name="name">The name of this WMTS server.</param>
		/// <param name="address">The address of this WMTS server.</param>
		public WmtsServer(string name, string address)
			: this(name, address, null, null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="WmtsServer" /> class.
		/// </summary>
		/// <param name="name">The name of this WMTS server.</param>
		/// <param name="address">The address of this WMTS server.</param>
		/// <param name="userName">The username for this WMTS server.</param>
		/// <param name="password">The password for this WMTS server.</param>
		public WmtsServer(string name, string address, string userName, SecureString password)
			: base(name, address, userName, password)
		{
			wmtsGetTileOperations = new Dictionary<WmtsOperationEncoding, string>();
			wmtsTileMatrixSets = new Dictionary<string, WmtsTileMatrixSet>();
			layers = new Dictionary<string, WmtsLayer>();
		}

		/// <summary>
		/// Gets or sets the WMTS service access constraints.
		/// </summary>
		public string AccessConstraints
		{
			get { return accessConstraints; }
			set { accessConstraints = value; }
		}

		/// <summary>
		/// Gets the collection of layers available via this server.
		/// </summary>
		public IDictionary<string, WmtsLayer> Layers
		{
			get { return layers; }
		}

		/// <summary>
		/// Gets the collection of WMTS Tile Matrix sets.
		/// </summary>
		public IDictionary<string, WmtsTileMatrixSet> TileMatrixSets
		{
			get { return wmtsTileMatrixSets; }
		}

		/// <summary>
		/// Gets the version of the service.
		/// </summary>
		public override string Version
		{
			get
			{
				var version = WmtsVersion;
				if (version == WmtsVersion.Version100)
				{
					return "1.0.0";
				}

				if (version == WmtsVersion.Version101)
				{
					return "1.0.1";
				}

				// An empty version string appears in the KVP version parameter when no supported
				// version has been detected.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the collection of operations along with its parameter format(KVP, SOAP or RESTful) for GetTile.
		/// </summary>
		public IDictionary<WmtsOperationEncoding, string> WmtsGetTileOperations
		{
			get { return wmtsGetTileOperations; }
		}

		/// <summary>
		/// Gets the WMTS version implemented by this server.
		/// </summary>
		public WmtsVersion WmtsVersion
		{
			get { return wmtsVersion; }
			private set { wmtsVersion = value; }
		}

		/// <summary>
		/// Gets the map request for the specified layer.
		/// </summary>
		/// <param name="wmtsServer">The WMTS Server.</param>
		/// <param name="wmtsLayer">The WMTS Layer.</param>
		/// <param name="wmtsStyle">The WMTS Style.</param>
		/// <param name="wmtsOperationEncoding">The WMTS Operation encoding.</param>
		/// <returns>The map request.</returns>
		public static string GetMapRequestFormat(
			WmtsServer wmtsServer,
			WmtsLayer wmtsLayer,
			WmtsStyle wmtsStyle,
			WmtsOperationEncoding wmtsOperationEncoding)
		{
			if (wmtsServer == null)
			{
				throw new ArgumentNullException(nameof(wmtsServer));
			}

			if (wmtsLayer == null)
			{
				throw new ArgumentNullException(nameof(wmtsLayer));
			}

			// The style falls back from the requested name, to the layer's default style, to its
			// first style, and stays null only when the layer has no styles; a null wmtsStyle
			// goes straight to the default.
			var style = wmtsLayer.Styles.Values.FirstOrDefault(s => wmtsStyle != null && string.Equals(s.Name, wmtsStyle.Name))
				?? wmtsLayer.Styles.Values.FirstOrDefault(s => s.IsDefault)
				?? wmtsLayer.Styles.Values.FirstOrDefault();

			WmtsResource resource = null;

			// The default encoding is treated as a request for RESTful, and it becomes RESTful
			// only when a Tile resource with a template exists; otherwise null is returned instead
			// of falling back to KVP.
			if (wmtsOperationEncoding == default(WmtsOperationEncoding) || wmtsOperationEncoding == WmtsOperationEncoding.RESTful)
			{
				IList<WmtsResource> resources = wmtsLayer.Resources;

				if (resources.Count == 0)
				{
					return null;
				}

				resource = resources.FirstOrDefault(r => r.ResourceKind == WmtsResourceKind.Tile && !string.IsNullOrEmpty(r.Template));

				if (resource == null)
				{
					return null;
				}

				wmtsOperationEncoding = WmtsOperationEncoding.RESTful;
			}

			// A RESTful request that found a resource bypasses the layer's encoding table, so a
			// layer can yield a RESTful address without listing RESTful among its encodings.
			if (!wmtsLayer.Encoding.ContainsKey(wmtsOperationEncoding) && resource == null)
			{
				return null;
			}

			if (wmtsOperationEncoding == WmtsOperationEncoding.KVP)
			{
				string template = wmtsLayer.Encoding[wmtsOperationEncoding];

				if (string.IsNullOrEmpty(template))
				{
					return null;
				}

				var kvpParameters = new NameValueCollection();

				kvpParameters.Add("service", "WMTS");
				kvpParameters.Add("request", "GetTile");
				kvpParameters.Add("version", wmtsServer.Version);
				kvpParameters.Add("layer", wmtsLayer.Name);
				kvpParameters.Add("style", style != null ? style.Name : string.Empty);
				kvpParameters.Add("format", "image/png");
				// The tile matrix set name is fixed here, so this address uses that set whatever
				// sets the layer links to.
				kvpParameters.Add("tilematrixset", "{0}");
				// {Z}, {Y} and {X} are left as literal placeholders for the tile client to fill in
				// for each tile.
				kvpParameters.Add("tilematrix", "{1}");
				kvpParameters.Add("tilerow", "{2}");
				kvpParameters.Add("tilecol", "{3}");

				if (!string.IsNullOrEmpty(wmtsServer.Token))
				{
					kvpParameters.Add("access_token", wmtsServer.Token);
				}

				return CreateQueryString(template, kvpParameters);
			}

			if (wmtsOperationEncoding != WmtsOperationEncoding.RESTful)
			{
				return null;
			}

			//REST
			var uri = new Uri(resource.Template);
			// Only the path of the resource template is bound; the query part of the template is
			// not carried into the result.
			var queryTemplate = new UriTemplate(uri.LocalPath);

			if (queryTemplate.PathSegmentVariableNames.Count == 0)
			{
				return null;
			}

			// Dimension names are added to the collection returned by WmtsResource.TemplateNames
			// itself, so later calls also see names added for earlier layers.
			var templateNames = WmtsResource.TemplateNames;

			if (wmtsLayer.Dimensions.Count > 0)
			{
				foreach (var dimension in wmtsLayer.Dimensions.Values)
				{
					// Dimension names are upper-cased here and in the matching below, while the
					// value is added under the dimension's own name.
					templateNames.Add(dimension.Name.ToUpperInvariant());
				}
			}

			foreach (string templateName in queryTemplate.PathSegmentVariableNames)
			{
				// Any path variable that is neither a known template name nor a layer dimension
				// makes the whole template unusable, and null is returned.
				if (!templateNames.Contains(templateName))
				{
					Logger.Debug(CultureInfo.InvariantCulture, "Unsupported template variable '{0}'", templateName);
					return null;
				}
			}

			var queryParameters = new NameValueCollection();

			if (style != null && queryTemplate.PathSegmentVariableNames.Contains("style"))
			{
				queryParameters.Add("style", style.Name);
			}

			if (wmtsLayer.Dimensions.Count > 0)
			{
				foreach (var wmtsDimension in wmtsLayer.Dimensions.Values)
				{
					if (!queryTemplate.PathSegmentVariableNames.Contains(wmtsDimension.Name.ToUpperInvariant()))
					{
						continue;
					}

					// The dimension's Default takes precedence; otherwise its first listed value
					// is used, and a dimension with neither is left unbound.
					string value = string.IsNullOrEmpty(wmtsDimension.Default) ? wmtsDimension.Values.FirstOrDefault() : wmtsDimension.Default;

					if (string.IsNullOrEmpty(value))
					{
						continue;
					}

					queryParameters.Add(wmtsDimension.Name, value);
				}
			}

			if (queryTemplate.PathSegmentVariableNames.Contains("tilematrixset"))
			{
				queryParameters.Add("tilematrixset", "default028mm");
			}

			if (queryTemplate.PathSegmentVariableNames.Contains("tilematrix"))
			{
				queryParameters.Add("tilematrix", "{Z}");
			}

			if (queryTemplate.PathSegmentVariableNames.Contains("tilerow"))
			{
				queryParameters.Add("tilerow", "{Y}");
			}

			if (queryTemplate.PathSegmentVariableNames.Contains("tilecol"))
			{
				queryParameters.Add("tilecol", "{X}");
			}

			// Only the scheme, host and port are kept as the base, because the bound template
			// supplies the whole path.
			uri = new Uri(uri.GetLeftPart(UriPartial.Authority));

			return queryTemplate.BindByName(uri, queryParameters).ToString();
		}

		/// <summary>
		/// Initializes the <see cref="WmtsServer" />.
		/// </summary>
		/// <returns>True if the service was successfully initialized.</returns>
		public override bool Initialize()
		{
			// An address ending in "arcgis" is fetched without the added service and request
			// parameters; any other address gets them appended.
			return Initialize(!Address.EndsWith("arcgis", StringComparison.InvariantCultureIgnoreCase));
		}

		/// <summary>
		/// Initializes the <see cref="WmtsServer" />.
		/// </summary>
		/// <returns>
		/// True if the service was successfully initialized.
		/// </returns>
		public bool Initialize(bool getCapabilities)
		{
			if (string.IsNullOrEmpty(Name))
			{
				throw new ServiceException("Invalid service name.", new ArgumentNullException(Name));
			}

			if (string.IsNullOrEmpty(Address))
			{
				throw new ServiceException("Invalid service address.", new ArgumentNullException(Address));
			}

			try
			{
				var queryParameters = new NameValueCollection();
				queryParameters.Add("service", "WMTS");
				queryParameters.Add("request", "GetCapabilities");

				// With getCapabilities false the address is requested as given, so it must already
				// point at the capabilities document.
				var uri = getCapabilities ? new Uri(CreateQueryString(Address, queryParameters)) : new Uri(Address);
				var webRequest = WebRequest.Create(uri);
				webRequest.Timeout = WebRequestTimeout;

				if (NetworkCredential != null)
				{
					webRequest.Credentials = NetworkCredential;
				}

				using (var response = webRequest.GetResponse())
				using (var stream = response.GetResponseStream())
				{
					XmlReader reader = null;

					try
					{
						//// XmlSerializer does not support DTDs, but can process the XML fine. Silently remove the DTD declaration.

						reader = stream != null
							? XmlReader.Create(stream, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore })
							: null;

						XmlSerializer serializer;

						if (reader == null)
						{
							throw new ServiceException(Properties.Resources.Error_Unknown_Schema);
						}

						if (!TryGetSerializer(reader, out serializer))
						{
							throw new ServiceException(Properties.Resources.Error_Unknown_Schema);
						}

						if (serializer == null || WmtsVersion == WmtsVersion.Unknown)
						{
							throw new ServiceException(Properties.Resources.Error_Unknown_Schema);
						}

						// Deserialize reads from the reader's current position, after
						// TryGetSerializer has already consumed nodes up to the version element,
						// so the result depends on what the serializer accepts from that point.
						object capabilities = serializer.Deserialize(reader);

						reader.Close();

						if (capabilities == null || !Initialize(capabilities))
						{
							throw new ServiceException(Properties.Resources.Error_Unknown_Schema);
						}

						string token;

						// A token found in the response is applied only when none is set yet, so a
						// token supplied by the caller is kept.
						if (TryGetToken(out token) && string.IsNullOrEmpty(Token))
						{
							Token = token;
						}
					}
					finally
					{
						// Close runs again here so the reader is released on every exception path;
						// the explicit Close above has already closed it on success.
						reader?.Close();
					}
				}
			}
			catch (XmlException ex)
			{
				Logger.Debug(ex.Message);

				throw new ServiceException(Properties.Resources.Error_Unknown_Schema, ex);
			}
			catch (UriFormatException ex)
			{
				Logger.Debug(ex.Message);
				throw new ServiceException(ex.Message, ex);
			}
			catch (WebException ex)
			{
				Logger.Debug(ex.Message);
				throw new ServiceException(ex.Message, ex);
			}
			catch (SecurityException ex)
			{
				Logger.Debug(ex.Message);
				throw new ServiceException(ex.Message, ex);
			}
			catch (InvalidOperationException ex)
			{
				Logger.Debug(ex.Message);
				throw new ServiceException(ex.Message, ex);
			}

			return true;
		}

		private bool Initialize(object wmtsCapabilitites)
		{
			var v100Capabilities = wmtsCapabilitites as V100.Capabilities;

			if (v100Capabilities != null)
			{
				return Initialize(v100Capabilities);
			}

			var v101Capabilities = wmtsCapabilitites as V101.Capabilities;

			if (v101Capabilities != null)
			{
				return Initialize(v101Capabilities);
			}

			return false;
		}

		private bool Initialize(V100.Capabilities wmtsCapabilitites)
		{
			// The V100 service identification is cast explicitly; a different runtime type there
			// throws InvalidCastException, which the public Initialize wraps in a
			// ServiceException.
			var serviceIdentification = (V100.ServiceIdentification)wmtsCapabilitites.ServiceIdentification;

			if (serviceIdentification != null)
			{
				Title = WmtsConversionV100.ToString(serviceIdentification.Title);

				Description = WmtsConversionV100.ToString(serviceIdentification.Abstract);

				FeesInformation = serviceIdentification.Fees;

				AccessConstraints = serviceIdentification.AccessConstraints != null ? string.Join(";", serviceIdentification.AccessConstraints) : string.Empty;
			}

			V100.Capabilities wmts100Capabilitites = wmtsCapabilitites;

			// When no GetTile encodings are read, the table stays as it was; each layer is then
			// built from whatever it already holds.
			if (!WmtsConversionV100.TryGetWmtsGetTileOperationEncoding(wmtsCapabilitites, out var getTileOperations))
			{
				Logger.Warn(CultureInfo.InvariantCulture, "Could not get list of GetTile operation encodings; assuming KVP-encoding.");
			}
			else
			{
				// Encodings from earlier Initialize calls are kept, because the table is never
				// cleared.
				wmtsGetTileOperations.AddRange(getTileOperations);
			}

			V100.ContentsType contentsType = wmts100Capabilitites.Contents;

			if (contentsType == null)
			{
				Logger.Debug(CultureInfo.InvariantCulture, "No tile matrix sets defined");
				return false;
			}

			{
				//// Create WMTS tile matrix sets

				V101.TileMatrixSet[] tileMatrixSets = contentsType.TileMatrixSet;

				if (tileMatrixSets == null)
				{
					Logger.Debug(CultureInfo.InvariantCulture, "Could not find any tile matrix set definitions");
					return false;
				}

				for (int index = 0; index < tileMatrixSets.Length; ++index)
				{
					var tileMatrixSet = (WmtsTileMatrixSet)WmtsConversionV100.CreateWmtsTileMatrixSet(
						tileMatrixSets[index],
						NumberStyles,
						FormatProvider);

					if (tileMatrixSet == null)
					{
						continue;
					}

					// TryAdd keeps the first tile matrix set of a given name and ignores later
					// duplicates.
					wmtsTileMatrixSets.TryAdd(tileMatrixSet.Name, tileMatrixSet);
				}
			}

			{
				//// Create WMTS Layers

				V100.LayerType[] layerTypes = contentsType.Layer;

				if (layerTypes == null)
				{
					Logger.Debug(CultureInfo.InvariantCulture, "Could not find WMTS layers");
					return false;
				}

				for (int layerIndex = 0; layerIndex < layerTypes.Length; ++layerIndex)
				{
					V100.LayerType layerType = layerTypes[layerIndex];

					//// Create list of supported tile matrix set to which this layer may be drawn

					WmtsLayer layer = null;

					// A layer without tile matrix set links is skipped, because it could not be
					// drawn on any grid.
					if (layerType.TileMatrixSetLink != null)
					{
						layer = WmtsConversionV100.CreateWmtsLayer(layerType, wmtsGetTileOperations, NumberStyles, FormatProvider);
					}

					if (layer == null)
					{
						continue;
					}

					V100.TileMatrixSetLink[] tileMatrixSetLinks = layerType.TileMatrixSetLink;

					for (int i = 0; i < tileMatrixSetLinks.Length; ++i)
					{
						V100.TileMatrixSetLink tileMatrixSetLink = tileMatrixSetLinks[i];

						//// Retrieve corresponding tile matrix set

						if (wmtsTileMatrixSets.TryGetValue(tileMatrixSetLink.TileMatrixSet, out var tileMatrixSet))
						{
							// Links naming a set that was not created above are ignored.
							layer.AddWmtsTileMatrixSet(tileMatrixSetLink.TileMatrixSet, tileMatrixSet);
						}
					}

					// A layer is published only if at least one of its linked sets resolved; the
					// first layer with a given name wins.
					if (layer.TileMatrixSet.Count > 0)
					{
						Layers.TryAdd(layer.Name, layer);
					}
				}
			}

			// Success needs at least one tile matrix set and at least one usable layer.
			if (wmtsTileMatrixSets.Count <= 0)
			{
				return false;
			}

			return Layers.Count > 0;
		}

		private bool Initialize(V101.Capabilities wmtsCapabilitites)
		{
			var serviceIdentification = wmtsCapabilitites.ServiceIdentification;

			if (serviceIdentification != null)
			{
				Title = WmtsConversionV101.ToString(serviceIdentification.Title);

				Description = WmtsConversionV101.ToString(serviceIdentification.Abstract);

				FeesInformation = serviceIdentification.Fees;

				AccessConstraints = (serviceIdentification.AccessConstraints != null) ?
					string.Join(";", serviceIdentification.AccessConstraints) :
					string.Empty;
			}

			V101.Capabilities wmts101Capabilitites = wmtsCapabilitites;

			if (!WmtsConversionV101.TryGetWmtsGetTileOperationEncoding(wmtsCapabilitites, out var getTileOperations))
			{
				Logger.Debug(CultureInfo.InvariantCulture, "Could not get list of GetTile operation encodings; assuming KVP-encoding.");
			}
			else
			{
				wmtsGetTileOperations.AddRange(getTileOperations);
			}

			V101.ContentsType contentsType = wmts101Capabilitites.Contents;

			if (contentsType == null)
			{
				Logger.Debug(CultureInfo.InvariantCulture, "No tile matrix sets defined");
				return false;
			}

			{
				//// Create WMTS tile matrix sets

				var tileMatrixSets = contentsType.TileMatrixSet;

				if (tileMatrixSets == null)
				{
					Logger.Debug(CultureInfo.InvariantCulture, "Could not find any tile matrix set definitions");
					return false;
				}

				foreach (var t in tileMatrixSets)
				{
					var tileMatrixSet = (WmtsTileMatrixSet)WmtsConversionV101.CreateWmtsTileMatrixSet(t, NumberStyles, FormatProvider);

					if (tileMatrixSet == null)
					{
						continue;
					}

					wmtsTileMatrixSets.TryAdd(tileMatrixSet.Name, tileMatrixSet);
				}
			}

			{
				//// Create WMTS Layers

				var layerTypes = contentsType.Layer;

				if (layerTypes == null)
				{
					Logger.Debug(CultureInfo.InvariantCulture, "Could not find WMTS layers");
					return false;
				}

				foreach (var layerType in layerTypes)
				{
					//// Create list of supported tile matrix set to which this layer may be drawn

					WmtsLayer layer = null;

					if (layerType.TileMatrixSetLink != null)
					{
						layer = WmtsConversionV101.CreateWmtsLayer(layerType, wmtsGetTileOperations, NumberStyles, FormatProvider);
					}

					if (layer == null)
					{
						continue;
					}

					var tileMatrixSetLinks = layerType.TileMatrixSetLink;

					foreach (var tileMatrixSetLink in tileMatrixSetLinks)
					{
						//// Retrieve corresponding tile matrix set
						if (wmtsTileMatrixSets.TryGetValue(tileMatrixSetLink.TileMatrixSet, out var tileMatrixSet))
						{
							layer.AddWmtsTileMatrixSet(tileMatrixSetLink.TileMatrixSet, tileMatrixSet);
						}
					}

					if (layer.TileMatrixSet.Count > 0)
					{
						Layers.TryAdd(layer.Name, layer);
					}
				}
			}

			if (wmtsTileMatrixSets.Count <= 0)
			{
				return false;
			}

			return Layers.Count > 0;
		}

		private bool TryGetSerializer(XmlReader reader, out XmlSerializer serializer)
		{
			serializer = null;
			// Reset first so the caller can tell from WmtsVersion alone whether a supported
			// version was found.
			WmtsVersion = WmtsVersion.Unknown;

			// The loop stops at the first recognised version; an element named ServiceTypeVersion
			// with a version attribute other than 1.0.0 or 1.0.1 ends the scan with false, while a
			// document with no such element returns true with a null serializer and Unknown
			// version, which the caller rejects.
			while (WmtsVersion == WmtsVersion.Unknown && reader.Read())
			{
				if (reader.NodeType != System.Xml.XmlNodeType.Element)
				{
					continue;
				}

				if (!reader.LocalName.Equals("Capabilities", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}

				if (!reader.HasAttributes)
				{
					continue;
				}

				for (int attributeIndex = 0; attributeIndex < reader.AttributeCount; attributeIndex++)
				{
					// MoveToAttribute leaves the reader on an attribute node; the next Read moves
					// on from the element, so scanning continues with the following node.
					reader.MoveToAttribute(attributeIndex);

					if (!reader.Name.Equals("version", StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}

					string version = reader.Value;

					if (version == "1.0.0")
					{
						WmtsVersion = WmtsVersion.Version100;
						serializer = new XmlSerializer(typeof(global::Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100.Capabilities));
					}
					else if (version == "1.0.1")
					{
						WmtsVersion = WmtsVersion.Version101;
						serializer = new XmlSerializer(typeof(global::Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101.Capabilities));
					}
					else
					{
						Logger.Debug(CultureInfo.InvariantCulture, "Default schema being used");
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Gets a value indicating whether the service (read from the capabilities on first use) offers
		/// a tile matrix set in Web Mercator (EPSG:3857), the base-map tiles' system.
		/// </summary>
		public bool IsDefaultMercatorLayer
		{
			get
			{
				if (this.Layers.Count == 0 && !this.Initialize())
				{
					return false;
				}

				return this.TileMatrixSets.Values.Any(tms => Epsg3857SpatialReference.DefaultInstance.SupportsCode(tms.CrsCode));
			}
		}
	}
}

/*
 * Talks to a catalogue service over HTTP in two steps. Initialize sends a GET GetCapabilities
 * request, deserializes the reply into CapabilitiesType, copies the title, abstract, fees and
 * keywords, and remembers the POST address of the GetRecords operation. GetRecords then POSTs an
 * XML GetRecords body to that address, or to Address if none was found. It turns each Dublin Core
 * record in the reply into a CswRecord and reports paging values. Both methods log XML, URI, web,
 * security and invalid-operation exceptions at debug level and rethrow them as ServiceException.
 */
using DotSpatial.Projections;
using Alrinor.Sprout.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using Alrinor.Sprout.Geomatics.Geospatial.Properties;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	public sealed class CswServer : ServiceServer
	{
		/// <summary>
		/// Passes null user name and password, so requests from this instance carry no credentials.
		/// </summary>
		public CswServer(string name, string address) : this(name, address, null, null)
		{
		}

		public CswServer(string name, string address, string userName, SecureString password) : base(name, address, userName, password)
		{
		}

		public CapabilitiesType Capabilities
		{
			get { return capabilities; }
			private set
			{
				capabilities = value;
			}
		}

		public CswVersion CswVersion
		{
			get { return cswVersion; }
			private set
			{
				cswVersion = value;
			}
		}

		public string Keywords
		{
			get { return keywords; }
			set
			{
				keywords = value;
			}
		}

		/// <summary>
		/// Gives the 2.0.2 version string only when CswVersion is Version202, which Initialize sets
		/// after a capabilities document deserializes; any other value gives an empty string.
		/// </summary>
		public override string Version
		{
			get
			{
				return CswVersion == CswVersion.Version202
					? Alrinor.Sprout.Properties.Resources.CswVersion_202
					: string.Empty;
			}
		}

		/// <summary>
		/// The outputs start as an empty list, the caller's startPosition and zero, and a response
		/// that is not OK or has no search results leaves them that way.
		/// </summary>
		public void GetRecords(string search, int startPosition, int maxRecords, out List<CswRecord> cswRecords, out int nextPosition, out int numberOfRecordsMatched)
		{
			cswRecords = new List<CswRecord>();

			nextPosition = startPosition;
			numberOfRecordsMatched = 0;

			if (string.IsNullOrEmpty(Name))
			{
				throw new ServiceException(Alrinor.Sprout.Geomatics.Geospatial.Properties.Resources.Error_CswReadNoName, new ArgumentNullException(Name));
			}

			if (string.IsNullOrEmpty(Address))
			{
				throw new ServiceException(Alrinor.Sprout.Geomatics.Geospatial.Properties.Resources.Error_CswReadNoAddress, new ArgumentNullException(Address));
			}

			// Raises startPosition below 1 to 1 for the request and the nextPosition fallback,
			// e.g. 0 becomes 1; nextPosition was already set from the unraised value.
			if (startPosition < 1)
			{
				startPosition = 1;
			}

			try
			{
				HttpWebRequest httpWebRequest;

				// Uses the GetRecords POST address found by Initialize, and Address when
				// Initialize has not run or found none.
				if (!string.IsNullOrEmpty(getRecordsPostAdress))
				{
					httpWebRequest = (HttpWebRequest)WebRequest.Create(getRecordsPostAdress);
				}
				else
				{
					httpWebRequest = (HttpWebRequest)WebRequest.Create(Address);
				}

				httpWebRequest.ContentType = Alrinor.Sprout.Properties.Resources.CSW_XmlMediaType;

				// Credentials are attached only when both a user name and a password are present.
				if (!string.IsNullOrEmpty(UserName) && Password != null)
				{
					httpWebRequest.Credentials = new NetworkCredential(UserName, Password);
				}

				string request;

				if (!string.IsNullOrEmpty(search))
				{
					// The search text is XML-escaped before it goes into the body, so "roads &
					// rivers" is sent as "roads &amp; rivers" and cannot break the request XML.
					request = string.Format(GetRecordsType.SimpleLiteralRequestFormat, SecurityElement.Escape(search), startPosition, maxRecords);
				}
				else
				{
					request = string.Format(GetRecordsType.SimpleRequestFormat, startPosition, maxRecords);
				}

				var requestBytes = Encoding.UTF8.GetBytes(request);
				// ContentLength must be the UTF-8 byte count, not the character count, because
				// non-ASCII characters take more than one byte.
				httpWebRequest.ContentLength = requestBytes.Length;
				httpWebRequest.Method = Alrinor.Sprout.Properties.Resources.ApiServer_RequestMethodPost;
				httpWebRequest.Timeout = WebRequestTimeout;

				using (var requestStream = httpWebRequest.GetRequestStream())
				{
					requestStream.Write(requestBytes, 0, requestBytes.Length);
					requestStream.Close();
				}

				using (var response = (HttpWebResponse)httpWebRequest.GetResponse())
				{
					using (var stream = response.GetResponseStream())
					using (var xmlReader = stream != null
						? XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore })
						: null)
					{
						// Any other status code produces no exception here and returns the initial
						// output values.
						if (response.StatusCode == HttpStatusCode.OK)
						{
							if (xmlReader == null)
							{
								throw new ServiceException(Alrinor.Sprout.Geomatics.Geospatial.Properties.Resources.Error_Unknown_Schema);
							}

							GetRecordsResponseType getRecordsResponse = new XmlSerializer(typeof(GetRecordsResponseType)).Deserialize(xmlReader) as GetRecordsResponseType;

							if (getRecordsResponse != null)
							{
								SearchResultsType searchResults = getRecordsResponse.SearchResults;

								if (searchResults != null)
								{
									// nextRecord is parsed with the invariant culture; e.g. "11"
									// after a request from 1 for 10 records gives nextPosition 11.
									// A missing or unparseable value falls back to the raised
									// startPosition, because a failed TryParse leaves nextPosition
									// at 0.
									if (string.IsNullOrEmpty(searchResults.nextRecord) ||
										!int.TryParse(searchResults.nextRecord, NumberStyles.Any, CultureInfo.InvariantCulture, out nextPosition))
									{
										nextPosition = startPosition;
									}

									// A missing or unparseable match count reports 0.
									if (string.IsNullOrEmpty(searchResults.numberOfRecordsMatched) ||
										!int.TryParse(searchResults.numberOfRecordsMatched, NumberStyles.Any, CultureInfo.InvariantCulture, out numberOfRecordsMatched))
									{
										numberOfRecordsMatched = 0;
									}

									if (searchResults.Items != null && searchResults.Items.Length != 0)
									{
										for (int i = 0; i < searchResults.Items.Length; i++)
										{
											// Items that are not RecordType, and records with no
											// Dublin Core literals, are skipped and add nothing to
											// the list.
											RecordType record = searchResults.Items[i] as RecordType;

											if (record != null && record.Items != null && record.Items.Length != 0)
											{
												var cswRecord = new CswRecord();

												if (record.Abstract != null)
												{
													// The text fragments of each abstract are joined
													// with the separator resource and trimmed, then
													// several abstracts are joined with new lines.
													var descriptions = record.Abstract.Where(abstractItem => abstractItem != null && abstractItem.Text != null).Select(abstractItem => string.Join(Alrinor.Sprout.Properties.Resources.CSW_XmlTags_Seperator, abstractItem.Text.WhereNotNullOrEmpty()).Trim());
													var description = string.Join(Environment.NewLine, descriptions);

													cswRecord.Description = description;
												}

												if (record.References != null)
												{
													// References and URIs both become resources; a
													// reference supplies only its scheme as the name and
													// its text as the URL.
													foreach (var reference in record.References.WhereNotNull())
													{
														var resource = new CswRecordResource();

														resource.Name = reference.scheme;
														resource.Url = reference.Text;

														cswRecord.Resources.Add(resource);
													}
												}

												if (record.URI != null)
												{
													foreach (var uri in record.URI.WhereNotNull())
													{
														var resource = new CswRecordResource();

														resource.Name = uri.name;
														resource.Url = uri.Text;
														resource.Description = uri.description;
														resource.Protocol = uri.protocol;

														cswRecord.Resources.Add(resource);
													}
												}

												for (int j = 0; j < record.Items.Length; j++)
												{
													SimpleLiteral literal = record.Items[j];

													if (literal == null || literal.Text == null)
													{
														continue;
													}

													// ItemsElementName runs parallel to Items, so index
													// j tells which Dublin Core element literal j came
													// from.
													ItemsChoiceType15 itemsChoiceType = ((DCMIRecordType)record).ItemsElementName[j];
													string text = string.Join(Alrinor.Sprout.Properties.Resources.CSW_XmlTags_Seperator, literal.Text).Trim();

													// Literals that are empty after trimming are
													// skipped, so a blank element cannot overwrite a
													// value set earlier.
													if (string.IsNullOrEmpty(text))
													{
														continue;
													}

													switch (itemsChoiceType)
													{
														case ItemsChoiceType15.identifier:
															// For repeated identifier, title or type elements
															// the last one wins, while subjects accumulate as
															// keywords.
															cswRecord.Id = text;
															break;
														case ItemsChoiceType15.title:
															cswRecord.Title = text;
															break;
														case ItemsChoiceType15.description:
															// A dc:description is used only when the abstracts
															// gave no text, so abstract text takes precedence.
															if (string.IsNullOrEmpty(cswRecord.Description))
															{
																cswRecord.Description = text;
															}
															break;
														case ItemsChoiceType15.subject:
															cswRecord.Keywords.Add(text);
															break;
														case ItemsChoiceType15.type:
															cswRecord.Type = text;
															break;
													}
												}

												cswRecords.Add(cswRecord);
											}
										}
									}
								}
							}

							xmlReader.Close();
						}
					}
				}
			}
			catch (XmlException ex)
			{
				// XmlException is reported with the unknown-schema message; the other exceptions
				// keep their own message.
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(Properties.Resources.Error_Unknown_Schema, ex);
			}
			catch (UriFormatException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
			catch (WebException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
			catch (SecurityException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
			catch (InvalidOperationException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns true on every path that does not throw, so failure shows up only as a
		/// ServiceException.
		/// </summary>
		public override bool Initialize()
		{
			if (string.IsNullOrEmpty(Name))
			{
				throw new ServiceException(Alrinor.Sprout.Geomatics.Geospatial.Properties.Resources.Error_CswReadNoName, new ArgumentNullException(Name));
			}

			if (string.IsNullOrEmpty(Address))
			{
				throw new ServiceException(Alrinor.Sprout.Geomatics.Geospatial.Properties.Resources.Error_CswReadNoAddress, new ArgumentNullException(Address));
			}

			try
			{
				var queryString = new NameValueCollection();
				queryString.Add(Alrinor.Sprout.Properties.Resources.CSW_Service, Alrinor.Sprout.Properties.Resources.CSW_Service_Csw);
				queryString.Add(Alrinor.Sprout.Properties.Resources.CSW_AcceptVersions, Alrinor.Sprout.Properties.Resources.CswVersion_202);
				queryString.Add(Alrinor.Sprout.Properties.Resources.ApiServer_Request, Alrinor.Sprout.Properties.Resources.ApiServer_GetCapabilities);

				Uri cswUri;

				// An Address that already contains the GetCapabilities text, in any case, is used
				// unchanged, so the service, version and request parameters are not appended a
				// second time.
				if (Address.Contains(Alrinor.Sprout.Properties.Resources.ApiServer_GetCapabilities, StringComparison.InvariantCultureIgnoreCase))
				{
					cswUri = new Uri(Address);
				}
				else
				{
					cswUri = new Uri(ServiceServer.CreateQueryString(Address, queryString));
				}

				var request = WebRequest.Create(cswUri);

				request.Timeout = WebRequestTimeout;

				if (!string.IsNullOrEmpty(UserName) && Password != null)
				{
					request.Credentials = new NetworkCredential(UserName, Password);
				}

				using (var response = request.GetResponse())
				{
					using (var stream = response.GetResponseStream())
					using(var xmlReader = stream != null ? XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }) : null)
					{
						if (xmlReader != null)
						{
							// A capabilities document that will not deserialize throws here and
							// leaves CswVersion, Capabilities and the POST address unchanged.
							object cswCapabilitites = new XmlSerializer(typeof(CapabilitiesType)).Deserialize(xmlReader);

							xmlReader.Close();

							if (cswCapabilitites != null)
							{
								CswVersion = CswVersion.Version202;

								Initialize(cswCapabilitites);
							}
						}
						else
						{
							throw new ServiceException(Alrinor.Sprout.Geomatics.Geospatial.Properties.Resources.Error_Unknown_Schema);
						}
					}
				}

				return true;
			}
			catch (XmlException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(Alrinor.Sprout.Geomatics.Geospatial.Properties.Resources.Error_Unknown_Schema, ex);
			}
			catch (UriFormatException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
			catch (WebException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
			catch (SecurityException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
			catch (InvalidOperationException ex)
			{
				ServiceServer.Logger.Debug(ex.Message);

				throw new ServiceException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Copies descriptive fields and the GetRecords POST address from the deserialized
		/// capabilities; input that is not a CapabilitiesType changes nothing.
		/// </summary>
		private void Initialize(object cswCapabilitites)
		{
			if (cswCapabilitites is CapabilitiesType capabilities)
			{
				ServiceIdentification serviceIdentification = (ServiceIdentification)capabilities.ServiceIdentification;

				if (serviceIdentification != null)
				{
					Title = (string)serviceIdentification.Title;
					Description = (string)serviceIdentification.Abstract;
					FeesInformation = serviceIdentification.Fees;

					var keywords = serviceIdentification.Keywords;

					if (keywords != null && keywords.Length != 0)
					{
						var keywordsList = new List<string>();

						for (int i = 0; i < keywords.Length; i++)
						{
							KeywordsType keyword = keywords[i];

							// Keyword groups are flattened into one list and joined with new
							// lines, so each keyword ends up on its own line.
							keywordsList.AddRange(keyword.Keyword);
						}

						Keywords = string.Join(Environment.NewLine, keywordsList);
					}
				}

				OperationsMetadata operationsMetadata = (OperationsMetadata)capabilities.OperationsMetadata;

				if (operationsMetadata != null)
				{
					// The GetRecords operation is matched by an exact, case-sensitive comparison
					// of its name, and only the first match is used.
					Operation operation = operationsMetadata.Operation.FirstOrDefault(o => string.Equals(o.name, Alrinor.Sprout.Properties.Resources.ApiServer_GetRecords));

					if (operation != null)
					{
						DCP[] dcp = (DCP[])operation.DCP;

						for (int i = 0; i < dcp.Length; i++)
						{
							HTTP http = dcp[i] != null ? dcp[i].Item : null;

							if (http != null)
							{
								for (int j = 0; j < http.Items.Length; j++)
								{
									// ItemsElementName runs parallel to Items here too. The first
									// Post entry with a non-empty href is kept, and the inner loop
									// stops there; the check below then ends the outer loop over
									// DCPs.
									if (http.ItemsElementName[j] == ItemsChoiceType14.Post)
									{
										var address = ((OnlineResourceType)((object[])http.Items)[j]).href;

										if (!string.IsNullOrEmpty(address))
										{
											getRecordsPostAdress = address;

											break;
										}
									}
								}

								if (!string.IsNullOrEmpty(getRecordsPostAdress))
								{
									break;
								}
							}
						}
					}
				}

				// Capabilities is assigned only after the derived fields have been copied.
				Capabilities = capabilities;
			}
		}

		/// <summary>
		/// Written only by Initialize and read by GetRecords. It is never cleared, so a later
		/// capabilities document with no POST address keeps the earlier value.
		/// </summary>
		private string getRecordsPostAdress;
		private CapabilitiesType capabilities;
		private CswVersion cswVersion;
		/// <summary>
		/// Holds the capabilities keywords joined with new lines; callers may also replace it
		/// through the public setter.
		/// </summary>
		private string keywords;
	}
}

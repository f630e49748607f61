/*
 * Exports GNSS baselines from a data context into NGS Blue Book files. It writes a G file of
 * project, session header, vector and correlation records, a companion DAT file listing station
 * occupations, and optionally a B file input that an external converter turns into a B file.
 * Export reads the visible baselines in time order and passes each one to TryProcessGNSSBaseline.
 * That method builds the baseline's records and fills dictionaries shared across the run, so
 * station serial numbers and session letters stay consistent between baselines. Only baselines
 * that yield every record are written; their end points later feed the B file station and session
 * records, and errors are stored on the returned result instead of being thrown.
 */
namespace Alrinor.Sprout.Data.Legacy.Export.NGS
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Diagnostics;
	using global::System.Globalization;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Reflection;
	using global::Alrinor.Sprout.Data.Legacy.Base;
	using global::Alrinor.Sprout.Data.Legacy.Models.NGS;
	using global::Alrinor.Sprout.Data.Legacy.Properties;
	using global::Alrinor.Sprout.Dom;
	using global::Alrinor.Sprout.Dom.CoordinateSystems;
	using global::Alrinor.Sprout.Dom.Data;
	using global::Alrinor.Sprout.Dom.Extended;
	using global::Alrinor.Sprout.Dom.Gnss;
	using global::Alrinor.Sprout.Extensions;
	using global::Alrinor.Sprout.Math.Units;
	using global::Alrinor.Sprout.Model;
	using global::Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
	using global::Alrinor.Sprout.Persistence.Contracts;
	using global::Alrinor.Sprout.Tools.Converter.Ngs;
	using global::Alrinor.Sprout.Utility;
	using global::Alrinor.Sprout.Utility.Comparer;
	using global::Alrinor.Sprout.Workspace;
	using global::Alrinor.Sprout.Workspace.Project;
	using global::NLog;

	/// <summary>
	/// Holds only the target file name and folder. All per-export state lives in locals of Export
	/// and is passed down to the static helpers, so one instance can run Export more than once.
	/// </summary>
	internal sealed class NgsBlueBookFileExport : NgsBlueBookFile
	{
		#region Static Fields

		/// <summary>
		/// Shared by the static helpers, which report a missing BLUEBOOK.BAT or a failed editor
		/// launch here.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		#endregion

		#region Fields

		/// <summary>
		/// The G file name is built from this value as given, while the DAT, BFI and B names are
		/// built from it with its extension removed.
		/// </summary>
		private readonly string fileName;
		private readonly string folder;
		#endregion

		#region Constructors and Destructors

		public NgsBlueBookFileExport(string fileName, string folder)
		{
			// Both values are needed to build every output path, so empty ones are rejected before
			// any export runs.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException(@"Value cannot be null or empty.");
			}

			if (string.IsNullOrEmpty(folder))
			{
				throw new ArgumentException(@"Value cannot be null or empty.");
			}

			this.fileName = fileName;
			this.folder   = folder;
		}
		#endregion

		#region Public Methods and Operators

		public override ExportResult Export(DataContext dataContext)
		{
			if (dataContext == null)
			{
				throw new ArgumentNullException(nameof(dataContext));
			}

			// The format label and target location are set up front, so even a failed export
			// returns a result naming where it was headed.
			var exportResult = new ExportResult(this.folder, this.fileName)
			{
				DataFormat = @"NGS Blue Book G and B File"
			};

			// Options of another type, or none, fall back to job code 999, agency NP, the current
			// local time and numbered station names; ExportBFile and LaunchBFileEditor then keep
			// the values a new options object starts with.
			var options = dataContext.Options as NgsBlueBookExportOptions;
			if (options == null)
			{
				options = new NgsBlueBookExportOptions
				{
					JobCode = @"999",
					ProcessingAgencyCode = @"NP",
					ProcessingDateTime   = DateTime.Now,
					StationNameKind      = NgsStationNameKind.Numbered
				};
			}

			try
			{
				// Maps point id to its serial number and four-character station name.
				// GetOrAddStation fills it, so a point keeps one serial across all baselines.
				var stationSerialNumbers                 = new Dictionary<string, (int SerialNumber, string stationId)>();
				// Maps data media identifier text to the last session number handed out for it;
				// GetOrAddSessionId advances it each time a new occupation key appears.
				var dataIdentifierToSessionNumberMapping = new Dictionary<string, int>();
				// Keys of station name plus occupation start, compared case-insensitively, so keys
				// differing only in letter case count as one occupation.
				var existingDataIdentifiers              = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
				// The project record comes first, then a session header, vector and correlation
				// record for each accepted baseline. Each item is written through ToString, which
				// is why the list holds plain objects.
				var gFileItems                           = new List<object>();
				// One line per newly seen station occupation; these lines become the body of the
				// DAT file.
				var dataIdentifierItems                  = new List<string>();
				// Filled only for baselines accepted into the G file; the B file's station and
				// session records are built from these two sets.
				var exportedBaselines                    = new EntitySet<IGNSSBaseline>();
				var technicalPoints                      = new EntitySet<ITechnicalPoint>();

				using (var catalogOperationUnit = dataContext.Catalog.BeginRead())
				{
					// Drops hidden baselines and those missing either end point, then orders the
					// rest by time, breaking ties by target point id in natural order so "P2"
					// sorts before "P10". This order fixes serial numbers and session letters, and
					// CreateProjectRecord relies on it for the start and end dates.
					var baselines =
						dataContext.GetFiltered(
										catalogOperationUnit.Get<GNSSBaseline>()
															.Where(
																b => !b.IsHidden() &&
																	b.TargetTechnicalPoint() != null &&
																	b.SourceTechnicalPoint() != null)
															.OrderBy(b => b.DateTime)
															.ThenBy(
																b => b.TargetTechnicalPoint()?.PointId(),
																NaturalStringComparer.DefaultInstance))
									.ToList();

					if (baselines.Count > 0)
					{
						// Added first so it heads the G file. It is built only when at least one
						// baseline exists, because it reads the first and last entries.
						var projectRecord = CreateProjectRecord(dataContext, options, baselines);
						gFileItems.Add(projectRecord);

						var applicationInformation = dataContext.ApplicationInformation;
						// Empty when no application information is available; otherwise the
						// product name and version joined by a space, repeated in each session
						// header.
						string productNameWithVersion = applicationInformation != null
							? string.Concat(applicationInformation.ProductName, @" ", applicationInformation.Version)
							: string.Empty;

						foreach (GNSSBaseline gnssBaseline in baselines)
						{
							if (!TryProcessGNSSBaseline(
								gnssBaseline,
								options,
								productNameWithVersion,
								stationSerialNumbers,
								dataIdentifierToSessionNumberMapping,
								existingDataIdentifiers,
								gFileItems,
								dataIdentifierItems))
							{
								// A rejected baseline adds nothing to the G file and its points
								// are not carried into the B file. It may still have used up
								// station serials and session numbers.
								continue;
							}

							exportedBaselines.Add(gnssBaseline);
							// Both the point the baseline measured and the highest display
							// technical point of the same abstract point are collected, for the
							// source end here and for the target end below.
							technicalPoints.AddIfNotNull(
								dataContext.QueryCache.AbstractPointToHighestDisplayTechnicalPoint[
									gnssBaseline.SourceTechnicalPoint().AbstractPoint]);
							technicalPoints.AddIfNotNull(gnssBaseline.SourceTechnicalPoint());
							technicalPoints.AddIfNotNull(
								dataContext.QueryCache.AbstractPointToHighestDisplayTechnicalPoint[
									gnssBaseline.TargetTechnicalPoint().AbstractPoint]);
							technicalPoints.AddIfNotNull(gnssBaseline.TargetTechnicalPoint());
						}
					}
				}

				// A count above one means at least one baseline added records beyond the project
				// record. Otherwise no file is written and HasDataExported stays false.
				if (gFileItems.Count > 1 && dataIdentifierItems.Count > 0)
				{
					using (var writer = new StreamWriter(
						Path.Combine(this.folder, FileUtils.TryAddFileExtension(this.fileName, @".G")),
						false))
					{
						foreach (var gFileItem in gFileItems)
						{
							writer.WriteLine(gFileItem.ToString());
						}
					}

					// This path is also handed to the converter below, so it must name the file
					// written here.
					string dataIdentifierFullFileName = Path.Combine(
						this.folder,
						FileUtils.TryAddFileExtension(Path.GetFileNameWithoutExtension(this.fileName), @".DAT"));
					using (var writer = new StreamWriter(dataIdentifierFullFileName, false))
					{
						writer.WriteLine(@"SESSION EQUIPMENT DATA");
						writer.WriteLine();
						foreach (var dataIdentifierItem in dataIdentifierItems)
						{
							writer.WriteLine(dataIdentifierItem);
						}
					}

					// The BFI file holds a banner, the ellipsoid header, station records and
					// session records. It is only input for the converter and is deleted again
					// once conversion succeeds.
					if (options.ExportBFile)
					{
						string bFileInputFullFileName = Path.Combine(
							this.folder,
							FileUtils.TryAddFileExtension(Path.GetFileNameWithoutExtension(this.fileName), @".BFI"));
						using (var writer = new StreamWriter(bFileInputFullFileName, false))
						{
							var applicationInformation = dataContext.ApplicationInformation;
							string productName = applicationInformation?.ProductName ?? string.Empty;
							string version     = applicationInformation?.Version ?? string.Empty;
							writer.WriteLine(
								string.Concat(
									@"BLUEBOOK B FILE EXPORTED FROM ",
									productName,
									@" VERSION ",
									version,
									@"."));
							writer.WriteLine();
							writer.WriteLine(CreateBFileHeader(dataContext.TransformationSetProvider?.Master));
							writer.WriteLine();

							// One running counter numbers the station records first and then the
							// session records. For example, three stations give session records
							// starting at 4.
							int recordNumber = 0;
							var pointsWithoutPosition = new EntitySet<ITechnicalPoint>();

							foreach (var tp in technicalPoints)
							{
								var extendedTechnicalPoint = new ExtendedTechnicalPoint(
									tp,
									dataContext.OrdinateProvider,
									dataContext.TransformationSetProvider);
								IPosition geodeticPosition = extendedTechnicalPoint.Position
									?.WGS84EllipsoidalPosition;
								// A point lacking a WGS84 ellipsoidal latitude and longitude gets
								// no station record. Any baseline touching such a point is left
								// out of the session records below, so no session refers to a
								// missing station.
								if (geodeticPosition == null || !geodeticPosition.HasXY())
								{
									pointsWithoutPosition.Add(tp);
									continue;
								}

								recordNumber++;
								// X is stored as latitude and Y as longitude, matching how this
								// WGS84 ellipsoidal position is read here.
								var stationRecord = new BFileStation(recordNumber)
								                    {
									                    PointId                = tp.PointId(),
									                    WGS84Latitude          = geodeticPosition.X,
									                    WGS84Longitude         = geodeticPosition.Y,
									                    WGS84EllipsoidalHeight = geodeticPosition.Z,
									                    OrthometricHeight =
										                    extendedTechnicalPoint.Position.OrthometricHeight,
									                    GeoidSeparation =
										                    extendedTechnicalPoint.Position.GeoidSeparation
								                    };
								writer.WriteLine(stationRecord);
							}

							foreach (var gnssBaseline in exportedBaselines)
							{
								ITechnicalPoint sourceTechnicalPoint = gnssBaseline.SourceTechnicalPoint();
								ITechnicalPoint targetTechnicalPoint = gnssBaseline.TargetTechnicalPoint();
								if (pointsWithoutPosition.Contains(sourceTechnicalPoint) ||
									pointsWithoutPosition.Contains(targetTechnicalPoint))
								{
									continue;
								}

								recordNumber++;
								// The source end's setup and interval fill the reference side, and
								// the target end's fill the rover side.
								var session = new BFileSession(recordNumber);
								ProcessBFileSessionItem(
									session.Reference,
									sourceTechnicalPoint,
									gnssBaseline.SourceGNSSInstrumentSetup(),
									gnssBaseline.SourceInterval());
								ProcessBFileSessionItem(
									session.Rover,
									targetTechnicalPoint,
									gnssBaseline.TargetGNSSInstrumentSetup(),
									gnssBaseline.TargetInterval());
								writer.WriteLine(session);
							}

							writer.WriteLine(@"End of File");
						}

						// The offset is taken for the current moment rather than for the
						// processing date, and the cast keeps whole minutes; a UTC+05:30 machine
						// passes 330.
						TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
						double utcOffsetMinutes = utcOffset.TotalMinutes;

						// The converter reads the DAT and BFI files written above. A false return
						// leaves the BFI file in place and adds a warning that the B file was not
						// exported.
						if (Alrinor.Sprout.Tools.Converter.Ngs.Conversion.ConvertToNgsBf1(
							options.JobCode,
							options.ProcessingAgencyCode,
							options.ProcessingDateTime.ToString(@"yyyyMMdd", CultureInfo.InvariantCulture),
							dataIdentifierFullFileName,
							bFileInputFullFileName,
							(int)utcOffsetMinutes,
							options.LaunchBFileEditor,
							@"NGS"))
						{
							if (File.Exists(bFileInputFullFileName))
							{
								if (options.LaunchBFileEditor)
								{
									// The launch is deferred to CompleteExport, so it runs only if
									// the caller invokes that after the export. It looks for a B
									// file beside the export under the same base name and does
									// nothing if that file or BLUEBOOK.BAT is absent.
									exportResult.CompleteExport = context =>
									{
										string bFileFullFileName = Path.Combine(
											exportResult.Path,
											FileUtils.TryAddFileExtension(
												Path.GetFileNameWithoutExtension(exportResult.FileName),
												@".B"));
										string bFileExecutableFullFileName = GetBFileExecutableFullFileName();
										if (!File.Exists(bFileFullFileName) || !File.Exists(bFileExecutableFullFileName))
										{
											return;
										}

										// The B file path is wrapped in quotes so a path with
										// spaces reaches the batch file as one argument. Launch
										// failures are logged rather than rethrown.
										var processStartInfo = new ProcessStartInfo
										{
											FileName        = bFileExecutableFullFileName,
											Arguments       = "\"" + bFileFullFileName + "\"",
											UseShellExecute = true
										};
										try
										{
											Process.Start(processStartInfo);
										}
										catch (Exception ex)
										{
											Logger.Error(ex, @"Unable to launch the B file editor");
										}
									};
								}

								// Deleted whether or not the editor is scheduled, since the
								// deferred launch only needs the B file.
								File.Delete(bFileInputFullFileName);
							}
						}
						else
						{
							// The audit list may not exist yet, so it is created on first use.
							if (exportResult.DataAuditInfos == null)
							{
								exportResult.DataAuditInfos = new List<DataAuditInfo>();
							}

							exportResult.DataAuditInfos.Add(new DataAuditInfo(
								string.Format(
									Resources.DataAuditInfo_FileNotExported,
									FileUtils.TryAddFileExtension(
										Path.GetFileNameWithoutExtension(this.fileName),
										@".B")),
								DataAuditInfoLevel.Warning));
						}
					}

					// Set once the G and DAT files are written, even when the B file conversion
					// reported failure.
					exportResult.HasDataExported = true;
				}
			}
			catch (Exception ex)
			{
				// Any failure, including I/O errors from the writers, is reported through the
				// result. Files written before the failure stay on disk.
				exportResult.Exception = ex;
			}

			return exportResult;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Without a master transformation set, the header names the coordinate system "None" and
		/// uses the library's WGS84 ellipsoid constant. A set that yields no ellipsoid falls back
		/// to the same constant.
		/// </summary>
		private static BFileHeader CreateBFileHeader(ITransformationSet transformationSet)
		{
			IEllipsoid ellipsoid = transformationSet?.GetEllipsoid() ?? Ellipsoid.WGS84EllipsoidDeprecated;

			return new BFileHeader
			       {
				       CoordinateSystemName = transformationSet?.Name ?? @"None",
				       EllipsoidName        = ellipsoid.Name,
				       SemiMajorAxis        = ellipsoid.SemiMajorAxis,
				       Flattening           = ellipsoid.Flattening
			       };
		}

		/// <summary>
		/// Returns null when the baseline has no quality or no correlation matrix, and
		/// TryProcessGNSSBaseline then rejects the baseline. Entries 1, 2 and 4 of the returned
		/// array are written as the correlations for the one-based row and column pairs 1-2, 1-3
		/// and 2-3.
		/// </summary>
		private static CorrelationRecord CreateCorrelationRecord(GNSSBaseline gnssBaseline)
		{
			CorrelationRecord bFileCorrelatonRecord = new CorrelationRecord();

			if (gnssBaseline?.Quality != null) {
				if (gnssBaseline.Quality.TryGetCorrelationMatrix(out double[] correlationMatrix))
				{
					bFileCorrelatonRecord[0].RowIndexNumber      = 1;
					bFileCorrelatonRecord[0].ColumnIndexNumber   = 2;
					bFileCorrelatonRecord[0].Correlation         = correlationMatrix[1];
					bFileCorrelatonRecord[1].RowIndexNumber      = 1;
					bFileCorrelatonRecord[1].ColumnIndexNumber   = 3;
					bFileCorrelatonRecord[1].Correlation         = correlationMatrix[2];
					bFileCorrelatonRecord[2].RowIndexNumber      = 2;
					bFileCorrelatonRecord[2].ColumnIndexNumber   = 3;
					bFileCorrelatonRecord[2].Correlation         = correlationMatrix[4];
					return bFileCorrelatonRecord;
				}

			}

			return null;
		}

		/// <summary>
		/// Start and end come from the first and last baseline, which are the earliest and latest
		/// only because Export sorts by time. First throws on an empty collection, so this must not
		/// be called without baselines. The title is set only when project metadata is found.
		/// </summary>
		private static ProjectRecord CreateProjectRecord(
			DataContext                                  dataContext, 
			NgsBlueBookExportOptions options,
			IReadOnlyCollection<GNSSBaseline> gnssBaselines)
		{
			var projectRecord = new ProjectRecord
			{
				JobCode = options.JobCode,
				StartOfProject = gnssBaselines.First().DateTime,
				EndOfProject = gnssBaselines.Last().DateTime
			};

			if (ProjectCatalog.TryGetProjectMetadata(dataContext.Catalog as IProjectCatalog, out var projectMetadata))
			{
				if (projectMetadata != null)
				{
					projectRecord.TitleOfProject = projectMetadata.Name;
				}
			}

			return projectRecord;
		}

		/// <summary>
		/// Returns null when no solution type can be derived, which rejects the baseline. Each
		/// session carries exactly one vector, and its measurement times are converted to UTC.
		/// </summary>
		private static SessionHeaderRecord CreateSessionHeaderRecord(GNSSBaseline gnssBaseline, NgsBlueBookExportOptions options, string  softwareNameAndVersion)
		{
			if (!TryGetSolutionType(gnssBaseline, out string solutionTypeCode))
			{
				return null;
			}

			var sessionHeaderRecord = new SessionHeaderRecord
			                          {
				                          FirstActualMeasurement = gnssBaseline.DateTime.ToUniversalTime(),
				                          LastActualMeasurement = ((IMeasurement)gnssBaseline).DateTime.ToUniversalTime(),
				                          NumberOfVectorsInTheSession = 1,
				                          SoftwareNameAndVersion = softwareNameAndVersion,
				                          EphemerisKind = GetEphemerisUsed(gnssBaseline),
				                          SolutionType = solutionTypeCode,
				                          ProcessingAgencyCode = options.ProcessingAgencyCode,
				                          ProcessingDateTime = options.ProcessingDateTime
			                          };
			return sessionHeaderRecord;
		}

		/// <summary>
		/// Assigns or reuses serial numbers for both end points, copies the baseline components
		/// and, when the quality yields them, their standard deviations. It then builds a key for
		/// each end from the station name (full point id or four-digit serial) plus the occupation
		/// start, or the point time when there is no interval. That key picks the session letter
		/// for the end, and the out flags report whether each end is a newly seen occupation.
		/// </summary>
		private static VectorRecord CreateVectorRecord(
			GNSSBaseline gnssBaseline,
			NgsBlueBookExportOptions options,
			IDictionary<string, (int SerialNumber, string stationId)> stationSerialNumbers,
			IDictionary<string, int> dataIdentifierToSessionNumber,
			ISet<string> existingDataIdentifiers,
			out bool newReferenceStation,
			out bool newRoverStation)
		{
			ITechnicalPoint sourceTechnicPoint    = gnssBaseline.SourceTechnicalPoint();
			IGNSSInterval   sourceInterval        = gnssBaseline.SourceInterval();
			ITechnicalPoint targetTechnicalPoint  = gnssBaseline.TargetTechnicalPoint();
			IGNSSInterval   targetInterval        = gnssBaseline.TargetInterval();

		    ( int SerialNumber, string stationId) sourceStation = GetOrAddStation( 
				sourceTechnicPoint,
				options,
				stationSerialNumbers);
			( int SerialNumber, string stationId) targetStation = GetOrAddStation( 
				targetTechnicalPoint,
				options,
				stationSerialNumbers);

			var vectorRecord = new VectorRecord
			                   {
				                   OriginStationSerialNumber       = sourceStation.SerialNumber,
				                   DifferentialStationSerialNumber = targetStation.SerialNumber,
				                   DeltaX = gnssBaseline.DX,
				                   DeltaY = gnssBaseline.DY,
				                   DeltaZ = gnssBaseline.DZ
			                   };

			if (gnssBaseline.Quality != null && gnssBaseline.Quality.ComputeStandardDeviations(
				out double standardDeviationDeltaX,
				out double standardDeviationDeltaY,
				out double standardDeviationDeltaZ))
			{
				vectorRecord.StandardDeviationDeltaX = standardDeviationDeltaX;
				vectorRecord.StandardDeviationDeltaY = standardDeviationDeltaY;
				vectorRecord.StandardDeviationDeltaZ = standardDeviationDeltaZ;
			}

			string dataIdentifierForBaseStation = options.StationNameKind == NgsStationNameKind.PointId
				                                      ? sourceTechnicPoint.PointId()
				                                      : string.Format(@"{0:D4}", sourceStation.SerialNumber);
			string dataIdentifierForRoverStation = options.StationNameKind == NgsStationNameKind.PointId
				                                       ?  targetTechnicalPoint.PointId()
				                                       : string.Format(@"{0:D4}", targetStation.SerialNumber);
			dataIdentifierForBaseStation += sourceInterval != null
				                                ? sourceInterval.StartOfOccupation.ToString()
				                                : sourceTechnicPoint.DateTime.ToString(CultureInfo.InvariantCulture);
			dataIdentifierForRoverStation += targetInterval != null
				                                 ? targetInterval.StartOfOccupation.ToString()
				                                 : targetTechnicalPoint.DateTime.ToString(CultureInfo.InvariantCulture);
			
			vectorRecord.OriginStation = new DataMediaIdentifier
			                             {
				                             FirstDataEpoch =  sourceTechnicPoint.DateTime.ToUniversalTime(), 
				                             StationId = sourceStation.stationId
			                             };

			vectorRecord.DifferentialStation = new DataMediaIdentifier
			                                   {
				                                   FirstDataEpoch =
					                                   targetTechnicalPoint.DateTime.ToUniversalTime(), 
				                                   StationId = targetStation.stationId
			                                   };

			// ToString is called before Session is assigned, so the lookup key cannot depend on
			// the letter being chosen.
			vectorRecord.OriginStation.Session       = GetOrAddSessionId(dataIdentifierForBaseStation, vectorRecord.OriginStation.ToString(), dataIdentifierToSessionNumber, existingDataIdentifiers, out newReferenceStation);
			vectorRecord.DifferentialStation.Session = GetOrAddSessionId(dataIdentifierForRoverStation, vectorRecord.DifferentialStation.ToString(), dataIdentifierToSessionNumber, existingDataIdentifiers, out newRoverStation);
			return vectorRecord;
		}

		/// <summary>
		/// Looks for BLUEBOOK.BAT in the folder of the running process's main module, then the
		/// folder of the executing assembly, then that folder's parent, and finally the current
		/// working directory. It returns the first hit, or logs an error and returns null when none
		/// has the file or a folder cannot be determined.
		/// </summary>
		private static string GetBFileExecutableFullFileName()
		{
			string currentDirectory = Process.GetCurrentProcess().MainModule?.FileName;
			if (string.IsNullOrEmpty(currentDirectory))
			{
				Logger?.Error("Unable to find a valid \"BLUEBOOK.BAT\" file", @"BLUEBOOK.BAT");
				return null;
			}

			currentDirectory = Path.GetDirectoryName(currentDirectory);
			if (string.IsNullOrEmpty(currentDirectory))
			{
				Logger?.Error("Unable to find a valid \"BLUEBOOK.BAT\" file", @"BLUEBOOK.BAT");
				return null;
			}

			string bFileExecutableFullFileName = Path.Combine(currentDirectory, @"BLUEBOOK.BAT");
			if (File.Exists(bFileExecutableFullFileName))
			{
				return bFileExecutableFullFileName;
			}

			currentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			if (string.IsNullOrEmpty(currentDirectory))
			{
				Logger?.Error("Unable to find a valid \"BLUEBOOK.BAT\" file", @"BLUEBOOK.BAT");
				return null;
			}

			bFileExecutableFullFileName = Path.Combine(currentDirectory, @"BLUEBOOK.BAT");
			if (File.Exists(bFileExecutableFullFileName))
			{
				return bFileExecutableFullFileName;
			}

			currentDirectory = Path.GetDirectoryName(currentDirectory);
			if (string.IsNullOrEmpty(currentDirectory))
			{
				Logger?.Error("Unable to find a valid \"BLUEBOOK.BAT\" file", @"BLUEBOOK.BAT");
				return null;
			}

			bFileExecutableFullFileName = Path.Combine(currentDirectory, @"BLUEBOOK.BAT");
			if (File.Exists(bFileExecutableFullFileName))
			{
				return bFileExecutableFullFileName;
			}

			currentDirectory = Directory.GetCurrentDirectory();
			bFileExecutableFullFileName = Path.Combine(currentDirectory, @"BLUEBOOK.BAT");
			if (File.Exists(bFileExecutableFullFileName))
			{
				return bFileExecutableFullFileName;
			}

			Logger?.Error("Unable to find a valid \"BLUEBOOK.BAT\" file", @"BLUEBOOK.BAT");
			return null;
		}

		/// <summary>
		/// Collects the satellite info of each constellation present and asks for a common
		/// ephemeris kind. When none is present, or they disagree, Broadcast is reported.
		/// </summary>
		private static EphemerisKind GetEphemerisUsed(GNSSBaseline gnssBaseline)
		{
			EphemerisKind referenced = EphemerisKind.Unknown;
			if (gnssBaseline != null)
			{
				var referenceIGpsSvInfoList = new List<IGNSSSvInfo>();

				referenceIGpsSvInfoList.AddIfNotNull(gnssBaseline.GpsSvInfo);
				referenceIGpsSvInfoList.AddIfNotNull(gnssBaseline.GlonassSvInfo);
				referenceIGpsSvInfoList.AddIfNotNull(gnssBaseline.GalileoSvInfo);
				referenceIGpsSvInfoList.AddIfNotNull(gnssBaseline.BeidouSvInfo);
				referenceIGpsSvInfoList.AddIfNotNull(((IGNSSBaseline)gnssBaseline).QzssSvInfo);
				referenced = GetEphemerisUsed(referenceIGpsSvInfoList);
			}

			return referenced != EphemerisKind.Unknown ? referenced : EphemerisKind.Broadcast;
		}

		/// <summary>
		/// Unknown entries are passed over until a first known kind appears. After that, any
		/// differing entry, Unknown included, ends the loop with Unknown. For example, kinds A, A
		/// give A; A, B give Unknown; an empty list gives Unknown.
		/// </summary>
		private static EphemerisKind GetEphemerisUsed(IList<IGNSSSvInfo> gnssSvInfos)
		{
			var referenced = EphemerisKind.Unknown;
			if (gnssSvInfos != null)
			{
				foreach (var gnssSvInfo in gnssSvInfos)
				{
					if (referenced == EphemerisKind.Unknown)
					{
						referenced = gnssSvInfo.EphemerisUsed;
						continue;
					}

					if (referenced != gnssSvInfo.EphemerisUsed)
					{
						referenced = EphemerisKind.Unknown;
						break;
					}
				}
			}

			return referenced;
		}

		/// <summary>
		/// Session numbers are counted per data identifier, while newness is judged by id. The
		/// first time an id appears, the identifier's counter rises by one and newEntry is true; a
		/// repeat id returns the identifier's current number without advancing it. For example, the
		/// first id seen for an identifier yields '1', and a second distinct id for it yields '2'.
		/// </summary>
		private static char GetOrAddSessionId(string id, string dataIdentifier,
						   IDictionary<string, int>                dataIdentifierToSessionNumber,
											  ISet<string>                            existingDataIdentifiers, out bool newEntry)
		{
			newEntry = false;
			dataIdentifierToSessionNumber.TryGetValue(dataIdentifier, out int sessionNumber);

			if (existingDataIdentifiers.Add(id))
			{
				sessionNumber++;

				dataIdentifierToSessionNumber.AddOrUpdate(dataIdentifier, sessionNumber);
				newEntry = true;
			}

			return GetSessionId(sessionNumber);
		}

		/// <summary>
		/// Serial numbers are one more than the number of stations so far, so they run 1, 2, 3 in
		/// first-seen order. With point-id naming, ids under five characters are padded with
		/// underscores to four ("A1" becomes "A1__") and longer ones are cut to four ("BASE01"
		/// becomes "BASE"). Numbered naming uses four digits, so serial 7 becomes "0007".
		/// </summary>
		private static (int SerialNumber, string stationId) GetOrAddStation(ITechnicalPoint technicalPoint, NgsBlueBookExportOptions options, System.Collections.Generic.IDictionary<string, (int SerialNumber, string stationId)> stationSerialNumbers)
		{
			string stationId = technicalPoint.PointId();
			if (!stationSerialNumbers.TryGetValue(technicalPoint.PointId(), out (int SerialNumber, string stationId) station))
			{
				int serialNumberToUse = stationSerialNumbers.Count + 1;
				string stationName = null;
				if (options.StationNameKind == NgsStationNameKind.PointId)
				{
					stationName = stationId.Length < 5 ? stationId.PadRight(4, '_') : stationId.Substring(0, 4);
				}

				if (string.IsNullOrEmpty(stationName))
				{
					stationName = FormattableString.Invariant($"{serialNumberToUse:D4}");
				}

				station =
					(serialNumberToUse, stationName);
				stationSerialNumbers.Add(stationId, station);
			}

			return station;
		}

		/// <summary>
		/// Maps a number to one character: 0–9 as digits and 10–35 as A–Z, wrapping every 36. For
		/// example, 12 gives 'C' and 37 gives '1'.
		/// </summary>
		private static char GetSessionId(int value)
		{
			value %= 36;
			if (value >= 10)
			{
				return Convert.ToChar('A' + (value - 10));
			}

			return Convert.ToChar('0' + value);
		}

		/// <summary>
		/// A missing setup or interval leaves the matching fields unset, and NaN is passed as the
		/// default antenna height. The occupation start and end are converted to UTC date-times.
		/// </summary>
		private static void ProcessBFileSessionItem(BFileSessionItem bFileSessionItem, ITechnicalPoint technicalPoint, IGNSSInstrumentSetup gnssInstrumentSetup, IGNSSInterval gnssInterval)
		{
			bFileSessionItem.PointId = technicalPoint.PointId();

			if (gnssInstrumentSetup != null)
			{
				bFileSessionItem.AntennaHeight = gnssInstrumentSetup.TrueVerticalAntennaHeight(double.NaN);
			}

			if (gnssInterval != null)
			{
				var gnssTrack = gnssInterval.Track;
				if (gnssTrack != null)
				{
					if (gnssTrack.AntennaInfo != null)
					{
						bFileSessionItem.AntennaName = gnssTrack.AntennaInfo.IGSName;
						bFileSessionItem.AntennaSerialNumber = gnssTrack.AntennaInfo.SerialNumber;
					}

					if (gnssTrack.InstrumentInfo != null)
					{
						bFileSessionItem.SensorType = gnssTrack.InstrumentInfo.IGSName;
						bFileSessionItem.SensorSerialNumber = gnssTrack.InstrumentInfo.SerialNumber;
					}
				}

				bFileSessionItem.IntervalStart =  gnssInterval.StartOfOccupation.ToDateTime(DateTimeKind.Utc);
				bFileSessionItem.IntervalEnd = gnssInterval.EndOfOccupation().ToDateTime(DateTimeKind.Utc);
			}
		}

		/// <summary>
		/// Iono-free wins over L2, and L2 wins over L1. With no flag set it returns null, which
		/// TryGetSolutionType turns into a rejection.
		/// </summary>
		private static string ToSolutionTypeCode(
			bool ionoFree,
			bool l2,
			bool l1)
		{
			if (ionoFree)
			{
				return @"IF";
			}

			if (l2)
			{
				return @"L2";
			}

			return l1 ? 
				       @"L1" : 
				       null;
		}

		/// <summary>
		/// Only a GNSS-measured target point with one of the listed roles gets a code. The result
		/// joins a solution code and an observation kind: for example, a rapid static target with
		/// L1 and L2 but no iono-free flag yields "L2 NV", and a float kinematic one yields "CL
		/// COSR".
		/// </summary>
		private static bool TryGetSolutionType(GNSSBaseline gnssBaseline, out string solutionType)
		{
			solutionType = null;
			if (gnssBaseline == null) return false;

			ITechnicalPoint tp = gnssBaseline.TargetTechnicalPoint();

			if (tp == null) return false;

			if (!tp.IsGnssMeasured())
			{
				return false;
			}

			bool l1 = gnssBaseline.FrequencyBand.HasFlag(FrequencyBand.L1);
			bool l2 = gnssBaseline.FrequencyBand.HasFlag(FrequencyBand.L2);
			bool l3 = gnssBaseline.BaselineFlags.HasFlag(GNSSBaselineFlags.IonoFree);

			string observationKind;
			switch (tp.PointRole)
			{
				case PointRole.GNSSPhaseMeasuredPP:
					solutionType    = ToSolutionTypeCode(l3, l2, l1);
					observationKind = @"GC";
					break;

				case PointRole.GNSSFloatMeasuredPP:
					solutionType    = @"CL";
					observationKind = @"GC";
					break;

				case PointRole.GnssRapidStatic:
					solutionType    = ToSolutionTypeCode(l3, l2, l1);
					observationKind = @"NV";
					break;

				case PointRole.GnssRapidStaticFloat:
					solutionType    = @"CL";
					observationKind = @"NV";
					break;

				case PointRole.GnssKinematic:
					solutionType    = ToSolutionTypeCode(l3, l2, l1);
					observationKind = @"COSR";
					break;

				case PointRole.GnssKinematicFloat:
					solutionType    = @"CL";
					observationKind = @"COSR";
					break;

				case PointRole.GNSSCodeMeasuredPP:
					solutionType    = @"RM";
					observationKind = @"COSR";
					break;

				case PointRole.GNSSPhaseMeasuredRTK:
					solutionType    = @"RS";
					observationKind = @"COSR";
					break;

				default:
					return false;
			}

			if (string.IsNullOrEmpty(solutionType))
			{
				return false;
			}

			solutionType = string.Concat(solutionType, @" ", observationKind);
			return true;
		}

		/// <summary>
		/// Rejects a baseline without components, with an empty point id at either end, without a
		/// solution type, without a vector or without a correlation matrix. Station serials and
		/// session numbers are assigned while building the vector, before the correlation check, so
		/// a baseline rejected there still leaves entries in the shared maps. The three records are
		/// appended together, so each session header is followed by its vector and correlation
		/// record.
		/// </summary>
		private static bool TryProcessGNSSBaseline(GNSSBaseline gnssBaseline,
							NgsBlueBookExportOptions options,
							string softwareNameAndVersion, IDictionary<string, (int SerialNumber, string stationId)> stationSerialNumbers, IDictionary<string, int> dataIdentifierToSessionNumber, ISet<string> existingDataIdentifiers,
							ICollection<object>                     gFileItems, IList<string> lstItems)
		{
			if (!gnssBaseline.HasDXDYDZ())
			{
				return false;
			}

			var targetTechnicalPoint = gnssBaseline.TargetTechnicalPoint();
			var sourceTechnicalPoint = gnssBaseline.SourceTechnicalPoint();

			if (targetTechnicalPoint == null || string.IsNullOrEmpty(targetTechnicalPoint.PointId()) ||
				sourceTechnicalPoint == null || string.IsNullOrEmpty(sourceTechnicalPoint.PointId()))
			{
				return false;
			}

			var sessionHeaderRecord = CreateSessionHeaderRecord(gnssBaseline, options, softwareNameAndVersion);
			if (sessionHeaderRecord == null)
			{
				return false;
			}

			VectorRecord vectorRecord;
			vectorRecord = CreateVectorRecord(
				gnssBaseline,
				options,
				stationSerialNumbers,
				dataIdentifierToSessionNumber,
				existingDataIdentifiers,
				out bool newReferenceStation,
				out bool newRoverStation);
			if (vectorRecord == null)
			{
				return false;
			}

			var correlationRecord = CreateCorrelationRecord(gnssBaseline);

			if (correlationRecord == null)
			{
				return false;
			}

			gFileItems.Add(sessionHeaderRecord);
			gFileItems.Add(vectorRecord);
			gFileItems.Add(correlationRecord);

			if (newReferenceStation)
			{
				// Each new occupation adds a DAT line with the point id cut to sixteen characters,
				// the serial number and the station identifier text.
				string pointId = sourceTechnicalPoint.PointId();
				pointId = pointId.Length < 16 ? pointId : pointId.Substring(0, 16);
				lstItems.Add(FormattableString.Invariant($"{pointId} {vectorRecord.OriginStationSerialNumber} {vectorRecord.OriginStation}"));
			}

			if (newRoverStation)
			{
				string pointId = targetTechnicalPoint.PointId();
				pointId = pointId.Length < 16 ? pointId : pointId.Substring(0, 16);
				lstItems.Add(FormattableString.Invariant($"{pointId} {vectorRecord.DifferentialStationSerialNumber} {vectorRecord.DifferentialStation}"));
			}

			return true;
		}
		#endregion
	}
}

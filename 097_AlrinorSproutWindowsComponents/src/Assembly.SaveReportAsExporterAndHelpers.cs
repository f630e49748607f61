/*
 * Provides an export connector that copies the report files recorded in archive audit log entries
 * into a target folder. It also provides static helpers that take untyped object arguments, cast
 * them to concrete domain types, and read a member, set a member or run a call. The exporter's
 * state is fixed in its constructor. Its properties return constants or that state, and only
 * ExportCatalog touches the file system. The helpers share no state; a wrong argument type makes
 * the cast throw InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components
{
	public abstract partial class Assembly
	{
		/// <summary>
		/// Implements both export interfaces with fixed metadata, so callers can list it beside
		/// other exporters and then call ExportCatalog.
		/// </summary>
		private sealed class SaveReportAsExporter : IDataExport, IDataConnector
		{
			private readonly string name;

			private readonly SupportedFileType[] supportedFileTypes;

			public string[] DependentFileExtensions
			{
				get
				{
					// A new empty array is returned on each read, so no extra files are tied to
					// this export.
					string[] result = new string[0];
					return result;
				}
			}

			public string DisplayName
			{
				get
				{
					string value = name;
					return value;
				}
			}

			public bool IsFixFilename
			{
				get
				{
					bool result = true;
					return result;
				}
			}

			public string Name
			{
				get
				{
					string result = "ReportAsExport";
					return result;
				}
			}

			public int OrderIndex
			{
				get
				{
					int result = 54;
					return result;
				}
			}

			public DataExportFileOverwritingDescriptor OverwritingDescriptor
			{
				get
				{
					// The exporter reports the Complex overwriting mode, while ExportCatalog
					// itself overwrites existing targets with no check.
					DataExportFileOverwritingDescriptor result = DataExportFileOverwritingDescriptor.Complex;
					return result;
				}
			}

			public string PredefinedFilename
			{
				get
				{
					return null;
				}
			}

			public SupportedFileType[] SupportedFileTypes
			{
				get
				{
					SupportedFileType[] result = supportedFileTypes;
					return result;
				}
			}

			public bool SupportsMultithreading
			{
				get
				{
					bool result = true;
					return result;
				}
			}

			/// <summary>
			/// For each audit entry that passes the context's filter, ExportCatalog rebuilds the
			/// report location and copies that file into folder. The fileName argument is only
			/// stored in the result and is never used for copying. If any copy throws, the
			/// exception propagates and files already copied stay in place.
			/// </summary>
			public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
			{
				foreach (ArchiveAuditLogEntry entry in context.GetFiltered<ArchiveAuditLogEntry>(context.QueryCache.ArchiveAuditLogEntries))
				{
					ReportResult reportResult = ReportResult.FromAuditLogEntry(entry);
					// Example: an entry with Path "reports" and FileName "a.xlsx" gives source
					// "reports\a.xlsx".
					string sourceFile = Path.Combine(reportResult.Path, reportResult.FileName);
					// Only the file name is kept, so that example lands at folder\a.xlsx and the
					// source directory layout is flattened.
					string targetFile = Path.Combine(folder, Path.GetFileName(sourceFile));
					// Overwrite is on, so when two entries share a file name, the later copy
					// replaces the earlier one without error.
					File.Copy(sourceFile, targetFile, true);
				}
				ExportResult exportResult = new ExportResult(folder, fileName);
				// HasDataExported is set even when the filter yields no entries and nothing is
				// copied.
				exportResult.HasDataExported = true;
				return exportResult;
			}

			/// <summary>
			/// The display name is read from resources once. Both supported types have an empty
			/// extension and differ only in their third argument.
			/// </summary>
			public SaveReportAsExporter()
			{
				name = Properties.Resources.SaveReportAsExporter_DisplayName;
				supportedFileTypes = new SupportedFileType[]
				{
					new SupportedFileType(string.Empty, false, "Excel"),
					new SupportedFileType(string.Empty, false, "ReportAsExport")
				};
			}
		}

		/// <summary>
		/// Throws InvalidCastException unless the argument implements ITPSTraverseParameter.
		/// </summary>
		internal static TPSTraverseAdjustmentMethod GetAdjustmentMethod(object traverseParameter)
		{
			return ((ITPSTraverseParameter)traverseParameter).AdjustmentMethod;
		}

		internal static bool IsProjectReady()
		{
			return ProjectCommandEnforcer.IsProjectReady();
		}

		internal static bool IsUserEnteredDataSource(object dataSource)
		{
			return ((IDataSource)dataSource).IsUserEntered();
		}

		internal static LayerKind GetLayerKind(object layer)
		{
			return ((ILayer)layer).LayerKind;
		}

		internal static bool IsAlignmentDerivedByCrossSections(object alignment)
		{
			return ((IAlignment)alignment).IsDerivedByCrossSections();
		}

		internal static object SelectedDeleteParametersOf(object parameter)
		{
			return GetSelectedDeleteParameters(parameter);
		}

		internal static bool CheckCanDelete(object parameter)
		{
			return CanDelete(parameter);
		}

		internal static int GetEntityCount(object entities)
		{
			// The argument must be exactly a HashSet<IEntity>; a List of entities fails the cast.
			return ((HashSet<IEntity>)entities).Count;
		}

		internal static object GetRootId(object reference)
		{
			return ((IObjectReference)reference).RootId;
		}

		internal static object GetDefaultCloneFactory()
		{
			return CloneFactory.Default;
		}

		internal static object GetSetsOfAnglesApplication(object instrumentSetup)
		{
			return ((TPSInstrumentSetup)instrumentSetup).SetsOfAnglesApplication;
		}

		/// <summary>
		/// The count helpers each cast to one specific List type, so passing another collection
		/// type throws.
		/// </summary>
		internal static int GetSetsOfAnglesTargetCount(object targets)
		{
			return ((List<ITPSSetsOfAnglesTarget>)targets).Count;
		}

		internal static int GetMeasureForesightApplicationCount(object applications)
		{
			return ((List<ITPSMeasureForesightApplication>)applications).Count;
		}

		internal static int GetMeasureForesightTargetCount(object targets)
		{
			return ((List<ITPSMeasureForesightTarget>)targets).Count;
		}

		/// <summary>
		/// RemoveAt throws ArgumentOutOfRangeException when index is negative or not below the
		/// list's count.
		/// </summary>
		internal static void RemoveMeasureForesightApplicationAt(object applications, int index)
		{
			((List<ITPSMeasureForesightApplication>)applications).RemoveAt(index);
		}

		internal static object GetStereoPairApplication(object imageGroup)
		{
			return ((ImageGroup)imageGroup).StereoPairApplication;
		}

		internal static object CreateDeleteOperation(object factory, object entity)
		{
			// Builds a delete operation through the given factory; it isn't run here.
			return ((OperationFactory)factory).NewDeleteOperation((IEntity)entity);
		}

		internal static object GetAntennaComparer()
		{
			return GNSSAntennaComparer.Instance;
		}

		internal static bool IsPredefinedCalibration(object calibration)
		{
			return ((IGNSSAntennaCalibration)calibration).IsPredefined();
		}

		internal static int GetCalibrationCount(object calibrations)
		{
			return ((List<IGNSSAntennaCalibration>)calibrations).Count;
		}

		internal static object CreateModifyOperation(object factory, object original, object modified)
		{
			// Both entities are passed to the factory in order, original first and modified
			// second.
			return ((OperationFactory)factory).NewModifyOperation((IEntity)original, (IEntity)modified);
		}

		internal static long GetIfcInstanceId(object ifcObject)
		{
			return ((IIfcObject)ifcObject).InstanceId;
		}

		internal static object GetIfcProject(object model)
		{
			return ((IfcModel)model).Project;
		}

		/// <summary>
		/// A null project passes the cast and is assigned as null.
		/// </summary>
		internal static void SetIfcProject(object model, object project)
		{
			((IfcModel)model).Project = (IIfcObject)project;
		}

		internal static int GetIfcObjectCount(object ifcObjects)
		{
			return ((List<IIfcObject>)ifcObjects).Count;
		}

		internal static Type GetLeafType(object reference)
		{
			return ((IObjectReference)reference).LeafType;
		}

		internal static object GetSurfaceElementName(object surfaceElement)
		{
			return ((ISurfaceElement)surfaceElement).Name;
		}

		internal static bool RemoveElementFromRoad(object road, object elementName)
		{
			// elementName must be a string or null; the Boolean result comes straight from the
			// road.
			return ((IRoad)road).RemoveRoadElement((string)elementName);
		}

		/// <summary>
		/// Sets the flag on the operation object only; it is not run here.
		/// </summary>
		internal static void SetSuppressFeedback(object operation, bool suppress)
		{
			((Operation)operation).SuppressFeedback = suppress;
		}

		internal static void InvokeDelete(object parameter)
		{
			Delete(parameter);
		}

		internal static TechnicalPointFlags GetPointFlags(object viewModel)
		{
			return ((TechnicalPointViewModel)viewModel).PointFlags;
		}

		/// <summary>
		/// Writes the whole flag set, so callers combine flags themselves before they call this.
		/// </summary>
		internal static void SetPointFlags(object viewModel, TechnicalPointFlags flags)
		{
			((TechnicalPointViewModel)viewModel).PointFlags = flags;
		}

		/// <summary>
		/// Commits the view model's pending changes through DomainViewModelBase.Commit.
		/// </summary>
		internal static void CommitViewModel(object viewModel)
		{
			((DomainViewModelBase)viewModel).Commit();
		}

		internal static object CreateViewModelModifyOperation(object factory, object viewModel)
		{
			return ((OperationFactory)factory).NewModifyOperation((ISproutDomainViewModel)viewModel);
		}

		internal static object GetPerspectiveCatalog(object perspective)
		{
			return ((IPerspective)perspective).Catalog;
		}

		/// <summary>
		/// The Invoke helpers below expose other static members of this partial class as internal
		/// calls, without added logic.
		/// </summary>
		internal static void InvokeRegisterViewModels()
		{
			RegisterViewModels();
		}

		internal static void InvokeRegisterExports()
		{
			RegisterExports();
		}

		internal static void InvokeRegisterCommands()
		{
			RegisterCommands();
		}

		internal static void CleanUpDocumentContexts(object documentContextManager)
		{
			((IDocumentContextManager)documentContextManager).CleanUpAllDocumentContexts();
		}

		internal static void InvokeRegisterReportCommands()
		{
			RegisterReportCommands();
		}

		internal static void InvokeRegisterDeleteCommands()
		{
			RegisterDeleteCommandsCommands();
		}

		internal static void InvokeRegisterToolsCommands()
		{
			RegisterToolsCommands();
		}

		internal static void InvokeRegisterVariousCommands()
		{
			RegisterVariousCommands();
		}

		internal static object GetProductUpdateDetectionUri()
		{
			// Returns the product's update detection URI typed as object, so callers must cast it
			// back.
			return Product.DMSProductUpdateDetectionUri;
		}
	}
}

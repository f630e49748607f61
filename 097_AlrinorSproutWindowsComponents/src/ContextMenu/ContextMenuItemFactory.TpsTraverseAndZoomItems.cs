/*
 * Builds context-menu item view models for total-station foresight, measurement, sets-of-angles
 * and traverse reports, transformation-set reports, traverse wizard, triangle trimming, image
 * unlinking, timeline and perspective zoom, and removing adjustment results. Each builder pairs
 * display text, a key, an image key, an ApplicationCommand created from a command name and a
 * parameter object that gives that command its target. The report builders share one shape: the
 * ReportDescription supplies text, key and tooltip, and CommandParametersFactory bundles the
 * document context, report name and entities. The foresight builder returns a tree node with child
 * items; the other builders return single items.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
	public abstract partial class ContextMenuItemFactory
	{
		/// <summary>
		/// Returns null when the setup is null or has no foresight applications, so callers must
		/// allow for a missing menu entry. Otherwise it builds one parent node with one child per
		/// application, in list order; for example, a setup with three applications gives a parent
		/// with three children.
		/// </summary>
		public static NodeViewModel<ContextMenuItemViewModel> NewTpsMeasureForesightWizardMenuItem(IDocumentContext documentContext, ITPSInstrumentSetup tpsInstrumentSetup)
		{
			bool flag = tpsInstrumentSetup != null;
			NodeViewModel<ContextMenuItemViewModel> result;
			if (flag)
			{
				bool flag2 = tpsInstrumentSetup.MeasureForesightApplications == null || tpsInstrumentSetup.MeasureForesightApplications.Count == 0;
				if (flag2)
				{
					result = null;
				}
				else
				{
					NodeViewModel<ContextMenuItemViewModel> nodeViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_OpenMeasureForesightWizard, "System.Image.TPS_Foresight_MenuItem", "System.Image.Adjustment_Report_MenuItem"), new string[0]);
					int i = 0;
					while (i < tpsInstrumentSetup.MeasureForesightApplications.Count)
					{
						ITPSMeasureForesightApplication application = tpsInstrumentSetup.MeasureForesightApplications[i];
						// The object reference needs the concrete TPSInstrumentSetup; a setup of
						// any other ITPSInstrumentSetup type makes this cast throw
						// InvalidCastException.
						TPSInstrumentSetup tpsInstrumentSetup2 = (TPSInstrumentSetup)tpsInstrumentSetup;
						// The lambda captures a per-iteration copy of i, so when the reference
						// resolves the lambda later, it reads this entry's index.
						int index = i;
						// The parameter reaches the application through the setup and its list
						// index via this lambda, instead of holding only the application object
						// that was read above.
						ObjectReference<TPSInstrumentSetup, ITPSMeasureForesightApplication> objectReference = ObjectReference.Create<TPSInstrumentSetup, ITPSMeasureForesightApplication>(tpsInstrumentSetup2, (TPSInstrumentSetup stp) => stp.MeasureForesightApplications[index]);
						// Text and icon come from the current perspective's representation
						// provider, and the label is used both as the item text and as its key.
						EntityRepresentation entityRepresentation = documentContext.Perspective.RepresentationProvider.GetRepresentation(application);
						// Every child uses the same "TPS_Foresight_Applications_Draw" command, so
						// the parameter, with its reference to one application, is what tells the
						// children apart.
						ContextMenuItemViewModel item = new ContextMenuItemViewModel(entityRepresentation.Label, entityRepresentation.Label, entityRepresentation.ImageKey, ApplicationCommand.Create("TPS_Foresight_Applications_Draw", false), new TPSMeasureForesightApplicationParameters(documentContext, objectReference), null);
						nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(item, new string[0]));
						i++;
					}
					result = nodeViewModel;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Menu text, key and tooltip are all read from reportDescription, so a null description
		/// throws NullReferenceException here. The measurements go into the parameter together with
		/// the report name.
		/// </summary>
		public static ContextMenuItemViewModel NewTPSMeasurementsReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITPSMeasurement> measurements)
		{
			return new ContextMenuItemViewModel(reportDescription.MenuItemName, reportDescription.Name, "TPS_Surveying_Measurements_MenuItem", ApplicationCommand.Create("Report_Open_CalculationsReport", false), CommandParametersFactory.NewMeasurementsReportCommandParameter(documentContext, reportDescription.Name, measurements), null)
			{
				ToolTip = reportDescription.ToolTip
			};
		}

		/// <summary>
		/// Has the same shape as the measurements report item, but opens the sets-of-angles report
		/// and passes applications through the applications-report parameter.
		/// </summary>
		public static ContextMenuItemViewModel NewTPSSetsOfAnglesApplicationReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITPSSetsOfAnglesApplication> aplications)
		{
			return new ContextMenuItemViewModel(reportDescription.MenuItemName, reportDescription.Name, "TPS_Surveying_Measurements_MenuItem", ApplicationCommand.Create("OpenTPSSetsOfAnglesApplicationReport", false), CommandParametersFactory.NewApplicationsReportCommandParameter(documentContext, reportDescription.Name, aplications), null)
			{
				ToolTip = reportDescription.ToolTip
			};
		}

		/// <summary>
		/// Matches the sets-of-angles builder and uses the same applications-report parameter
		/// factory; only the command name differs.
		/// </summary>
		public static ContextMenuItemViewModel NewTPSTraverseApplicationReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITPSTraverseApplication> aplications)
		{
			return new ContextMenuItemViewModel(reportDescription.MenuItemName, reportDescription.Name, "TPS_Surveying_Measurements_MenuItem", ApplicationCommand.Create("OpenTPSTraverseApplicationReport", false), CommandParametersFactory.NewApplicationsReportCommandParameter(documentContext, reportDescription.Name, aplications), null)
			{
				ToolTip = reportDescription.ToolTip
			};
		}

		/// <summary>
		/// Reuses the measurements image key, while the command and the parameter factory are
		/// specific to transformation sets.
		/// </summary>
		public static ContextMenuItemViewModel NewTransformationSetReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITransformationSet> transformationSets)
		{
			return new ContextMenuItemViewModel(reportDescription.MenuItemName, reportDescription.Name, "TPS_Surveying_Measurements_MenuItem", ApplicationCommand.Create("Report_Open_TransformationSetsReport", false), CommandParametersFactory.NewTransformationSetsReportCommandParameter(documentContext, reportDescription.Name, transformationSets), null)
			{
				ToolTip = reportDescription.ToolTip
			};
		}

		/// <summary>
		/// Wraps the one application in a one-element provider array built with TryCreate, because
		/// the parameter type takes a set of applications. The same resource-path string serves as
		/// both text and key.
		/// </summary>
		public static ContextMenuItemViewModel NewTraverseWizardMenuItem(IDocumentContext documentContext, ITPSTraverseApplication tpsTraverseApplication)
		{
			return new ContextMenuItemViewModel("Alrinor.Sprout.Windows.Components.Properties.Resources.EditTraverseViewModel_TraverseWizard", "Alrinor.Sprout.Windows.Components.Properties.Resources.EditTraverseViewModel_TraverseWizard", "TPS_Surveying_Traverse_Wizard_MenuItem", ApplicationCommand.Create("OpenTraverseWizard", false), new TPSTraverseApplicationParameters(documentContext, new ObjectProvider<TPSTraverseApplication>[]
			{
				ObjectProvider<TPSTraverseApplication>.TryCreate(tpsTraverseApplication)
			}), null);
		}

		/// <summary>
		/// A null context throws ArgumentNullException at this point, while the menu is being
		/// built, before any item exists.
		/// </summary>
		public static ContextMenuItemViewModel NewTrimTrianglesMenuItem(IDocumentContext documentContext)
		{
			bool flag = documentContext == null;
			if (flag)
			{
				throw new ArgumentNullException("documentContext");
			}
			return new ContextMenuItemViewModel("Alrinor.Sprout.Windows.Components.Properties.Resources.EditTrimTrianglesViewModel", "Alrinor.Sprout.Camera_TrimTrianglesToolTip", "Tools_Trim_MenuItem", ApplicationCommand.Create("TrimTriangle", false), CommandParametersFactory.NewTrimTrianglesCommandParameter(documentContext), null);
		}

		/// <summary>
		/// Wraps the image in a one-element array and defers to the collection overload, so both
		/// overloads build the same kind of item.
		/// </summary>
		public static ContextMenuItemViewModel NewUnlinkImageMenuItem(IDocumentContext documentContext, IImage image)
		{
			return ContextMenuItemFactory.NewUnlinkImageMenuItem(documentContext, new IImage[]
			{
				image
			});
		}

		/// <summary>
		/// Every image in the sequence goes into one ImagesParameters, so a single click acts on
		/// all of them at once.
		/// </summary>
		public static ContextMenuItemViewModel NewUnlinkImageMenuItem(IDocumentContext documentContext, IEnumerable<IImage> images)
		{
			return new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Image_Unlink, "System.Image.Independent_MenuItem", "Workspace_Component_MW_Focus", ApplicationCommand.Create("UnlinkImage", false), new ImagesParameters(documentContext, images), null);
		}

		/// <summary>
		/// The entity itself is the command parameter, and no document context is passed to the
		/// command.
		/// </summary>
		public static ContextMenuItemViewModel NewZoominTimelineMenuItem(IEntity entity)
		{
			return new ContextMenuItemViewModel("Tooltip.Zoom_In_Timeline_Window", "Workspace_Timeline_Window_Zoom_In", "System.Image.Zoom_In_to_Time_small", ApplicationCommand.Create("Timeline_Windows_Zoom_In", false), entity, null);
		}

		/// <summary>
		/// The parameter is any object, so the caller alone decides what the perspective zooms to.
		/// </summary>
		public static ContextMenuItemViewModel NewZoomToMenuItem(object commandParameter)
		{
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Zoom_to, "Perspective_ZoomTo", "System.Image.Zoom_to", ApplicationCommand.Create("Perspective_ZoomTo", false), commandParameter, null);
		}

		/// <summary>
		/// Like the trim builder, it rejects a null context before building; the parameter pairs
		/// the context with the adjustment result to be cleared.
		/// </summary>
		public static ContextMenuItemViewModel NewRemoveAdjustmentResultMenuItem(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
		{
			bool flag = documentContext == null;
			if (flag)
			{
				throw new ArgumentNullException("documentContext");
			}
			return new ContextMenuItemViewModel("Alrinor.Sprout.Workspace.Resources.Workspace_Tooltip_Remove_Item_Result", "Alrinor.Sprout.Workspace.Resources.Workspace_Tooltip_Remove_Item_Result", "Tools_Delete_MenuItem", ApplicationCommand.Create("ClearNetworkResultCommand", false), CommandParametersFactory.NewAdjustmentProcessingResultParameters(documentContext, adjustmentResult), null);
		}

		private static void SetSortKind(object item, SortKind sortKind)
		{
		}
	}
}

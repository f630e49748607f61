/*
 * Registers this component's geospatial menu commands with the host: clip and save, the data
 * attribute table, the web feature service manager, catalogue search, web service feature info,
 * and export of the project as an ArcGIS Online web map. It also adds the assembly holding the
 * tool view models to Caliburn.Micro. Initialize registers the view models first, then each
 * command with its execute handler and can-execute predicate. Every handler except the ArcGIS
 * Online can-execute starts with a license check-out of the Base feature. Each then casts its
 * untyped argument to the expected parameter type and stops quietly when the argument or its
 * document context is missing. The class holds two static members, set in the static constructor:
 * a logger and a lazily resolved project document provider.
 */
using System;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using System.Linq;
using System.Windows;
using Esri.ArcGISRuntime.Portal;
using Esri.ArcGISRuntime.Security;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Gml.Export.Esri;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Windows.Controls.Contracts;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Dom.Coding;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using GeoJSON.Net;
using System.Runtime.Caching;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
	/// <summary>
	/// Provides the assembly entry-point routines.
	/// </summary>
	public abstract class Assembly
	{
		/// <summary>
		/// Inserted between the portal's absolute URI and the exported item's id to build the
		/// address that is opened after a successful ArcGIS Online export.
		/// </summary>
		private const string ItemPagePath = "ITEM_PAGE_PATH";

		private static readonly Logger Logger;

		/// <summary>
		/// Wrapped in Lazy so the service lookup runs only on the first read of Value, which
		/// happens in ShowWebServiceFeatureInfo, not when the type is first touched.
		/// </summary>
		private static readonly Lazy<IProjectDocumentProvider> ProjectDocumentProvider;

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public static void Initialize()
		{
			RegisterViewModels();
			RegisterCommands();
		}


		/// <summary>
		/// Uninitializes this instance.
		/// </summary>
		public static void Uninitialize()
		{
		}

		static Assembly()
		{
			Logger = LogManager.GetCurrentClassLogger();
			ProjectDocumentProvider = new Lazy<IProjectDocumentProvider>(() => ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value);
		}
		private static bool CanOpenClipAndSaveTool(object arg)
		{
			if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
			{
				return false;
			}
			GenericCommandParameters parameters = arg as GenericCommandParameters;
			object documentContext = (parameters != null) ? parameters.DocumentContext : null;
			if (documentContext == null)
			{
				return false;
			}
			ProjectPerspective activePerspective = (documentContext as IDocumentContext).Perspective as ProjectPerspective;
			if (activePerspective == null)
			{
				return false;
			}
			// Clip and save is offered only while the outdated AOIs layer is visible and the
			// perspective has a master transformation set.
			if (activePerspective.LayerProvider.IsLayerVisible(LayerIds.OUTDATED_AOIs) == false)
			{
				return false;
			}
			if (activePerspective.TransformationSetProvider.Master == null)
			{
				return false;
			}

			return true;

		}

		private static bool CanSaveAsArcGISOnlineMap(object arg)
		{
			return true;
		}

		private static bool CanShowDataAttributeTable(object obj)
		{
			if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
			{
				return false;
			}
			DataAttributeTableParameters dataAttributeTableParameters = (obj as DataAttributeTableParameters);
			if (dataAttributeTableParameters == null)
			{
				return false;
			}
			if (dataAttributeTableParameters.DocumentContext == null)
			{
				return false;
			}
			if (string.IsNullOrEmpty(dataAttributeTableParameters.CodeId))
			{
				return false;
			}
			return true;
		}

		private static bool CanShowWebFeatureServiceManager(object arg)
		{
			if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
			{
				return false;
			}
			GenericCommandParameters parameters = arg as GenericCommandParameters;
			var documentContext = parameters?.DocumentContext;
			if (documentContext == null)
			{
				return false;
			}
			var serviceSettings = SettingGovernor.Get<ServiceSettings>();
			var geospatialServices = serviceSettings.Current?.GeospatialServices;
			if (geospatialServices == null)
			{
				return false;
			}
			// Enabled at once if any configured geospatial service is WFS or OGC API Features.
			// Otherwise, with no ArcGIS Online settings, it is enabled only when the
			// authentication manager holds at least one credential. When ArcGIS Online settings
			// exist, it is enabled.
			if (serviceSettings.Current.GeospatialServices.Any(s => s.ServiceKind == Key.Values.WFS || s.ServiceKind == Key.Values.OgcApiFeatures))
			{
				return true;
			}
			if (serviceSettings.Current.ArcGISOnline == null)
			{
				return AuthenticationManager.Current.Credentials.Any();
			}

			return true;
		}

		private static bool CanShowWebServiceFeatureInfo(object arg)
		{
			if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
			{
				return false;
			}
			GenericCommandParameters parameters = arg as GenericCommandParameters;
			if (parameters == null)
			{
				return false;
			}
			if (parameters.DocumentContext == null)
			{
				return false;
			}
			return true;
		}
		private static void OpenClipAndSaveTool(object o)
		{
			if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
			{
				return;
			}
			// Opens the clip and save pane without re-checking the perspective, layer or
			// transformation conditions that CanOpenClipAndSaveTool enforces.
			DockPaneManagerProvider.Instance.SetPaneVisibility(PaneIds.CLIP_AND_SAVE, true, true);
		}
		private static void RegisterCommands()
		{
			ProjectCommandEnforcer.CreateAndRegister(Resources.Menu_ClipAndSave, OpenClipAndSaveTool, CanOpenClipAndSaveTool);
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Resources.Menu_ShowDataAttributeTable, ShowDataAttributeTable, CanShowDataAttributeTable));
			ProjectCommandEnforcer.CreateAndRegister(Resources.Menu_ShowWebFeatureServiceManager, ShowWebFeatureServiceManager, CanShowWebFeatureServiceManager);
			// Catalogue search needs only the license check; its handler ignores the argument, so
			// no document context is required.
			DelegateCommand.CreateAndRegister(Resources.Menu_ShowCatalogueServices, ShowCatalogueServiceSearch, o => LicenseMonitor.Instance.TryCheckOut(Product.Features.Base));
			ProjectCommandEnforcer.CreateAndRegister(Resources.Menu_ShowWebServiceFeatureInfo, ShowWebServiceFeatureInfo, CanShowWebServiceFeatureInfo);
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Resources.Command_SaveAsArcGISOnlineMap, SaveAsArcGISOnlineMap, CanSaveAsArcGISOnlineMap));
		}

		private static void RegisterViewModels()
		{
			// Lets Caliburn.Micro find the views for view models declared in this assembly by its
			// naming conventions.
			Caliburn.Micro.AssemblySource.Instance.Add(typeof(Tools.WebServiceFeatureInfoViewModel).Assembly);
		}

		/// <summary>
		/// Declared async void, so callers cannot await it or see its failures. Every step after
		/// the perspective check sits inside the try, so failures from login, the portal or the
		/// export are logged rather than thrown to the UI.
		/// </summary>
		private async static void SaveAsArcGISOnlineMap(object obj)
		{
			if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
			{
				return;
			}
			var fo = obj as ExportParameters;
			IPerspective pers = fo?.DocumentContext?.Perspective;
			ProjectPerspective projectPers = pers as ProjectPerspective;
			if (projectPers == null)
			{
				return;
			}
			try
			{
				var c = DataContextFactory.FromProject(projectPers);

				// When ExportSelection is false the list stays empty, and the filters below are
				// not set, so the whole project is exported.
				List<IObjectReference> entityIdSet = fo.ExportSelection ? (SelectionUtils.GetExtendedSelection(fo.DocumentContext)).ToList()
					: new List<IObjectReference>();

				var serviceSettings = SettingGovernor.Get<ServiceSettings>();

				var oauthSettings = serviceSettings?.Current?.ArcGISOnline;

				// Without ArcGIS Online settings there is nothing to authorize against, so the
				// user is told they are not logged in.
				if (oauthSettings == null)
				{
					Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowInfo(Resources.ArcGISOnline_NotLoggedIn_PortalUser);
					return;
				}

				// Authorization receives the whole settings object as well, so it can store
				// updated settings. Only a TokenCredential with a user name is accepted
				// afterwards.
				var result = await ArcGISPortalAuthorization.AuthorizeAndUpdateSettings(oauthSettings, serviceSettings);

				var tokenCredential = result as TokenCredential;

				if (tokenCredential == null || string.IsNullOrEmpty(tokenCredential.UserName))
				{
					Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowInfo(Resources.ArcGISOnline_NotLoggedIn_PortalUser);
					return;
				}

				var portal = await ArcGISPortal.CreateAsync();

				var user = await PortalUser.CreateAsync(portal, tokenCredential.UserName);

				if (user == null)
				{
					Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowInfo(Resources.ArcGISOnline_NotLoggedIn_PortalUser);
					return;
				}

				// The portal user must hold the CreateContent privilege, since the export creates
				// a new item; otherwise an insufficient-rights message is shown.
				if (!user.Privileges.Any(p => p.Type == PortalPrivilegeType.CreateContent))
				{
					Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowInfo(Resources.ArcGISOnline_InsufficientRights_PortalUser);
					return;
				}

				if (entityIdSet.Any())
				{

					// Entities are matched by root id, while object references must match the
					// selection exactly. For example, two selected references sharing root id "A"
					// give a one-entry set {A}, so every entity with id "A" passes the entity
					// filter.
					var eset = new StringIdSet(entityIdSet.Select(e => e.RootId));
					c.EntityFilter = e => eset.Contains(e.Id);
					c.ObjectReferenceFilter = entityIdSet.Contains;
				}

				var o = projectPers.ProjectMetadata;

				// The map is titled, described and tagged from the project's metadata.
				var export = new ArcGISFeatureExport(c);
				var item = await export.ExportMap(user, o.Name, o.Description, o.Tags);

				// The result is used only if it is a web map with an item id and a portal URI,
				// because all three are needed to build the item page address.
				if (item == null
					|| string.IsNullOrEmpty(item.ItemId)
					|| item.Type != PortalItemType.WebMap
					|| string.IsNullOrEmpty(item.Portal?.Uri?.AbsoluteUri))
				{
					Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowInfo(Resources.ArcGISOnline_InvalidData);
					return;
				}

				// Starting a process with a URL opens it in the system's default handler, normally
				// the browser.
				System.Diagnostics.Process.Start(item.Portal.Uri.AbsoluteUri + ItemPagePath + item.ItemId);
			}
			catch (Exception ex)
			{
				// Failures are only logged; the user gets no dialog for them.
				Logger.Error(ex, $"Could not export map");
			}

		}

		private static void ShowCatalogueServiceSearch(object obj)
		{
			if (LicenseManager.Instance.TryCheckOut(Product.Features.Base))
			{
				ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(new CatalogueServiceSearchViewModel());
			}
		}
		private static void ShowDataAttributeTable(object obj)
		{
			if (LicenseManager.Instance.TryCheckOut(Product.Features.Base))
			{
				DataAttributeTableParameters dataAttributeTableParameters = (obj as DataAttributeTableParameters);
				if (dataAttributeTableParameters == null)
				{
					return;
				}
				if (string.IsNullOrEmpty(dataAttributeTableParameters.CodeId))
				{
					return;
				}
				IDocumentContext documentContext = dataAttributeTableParameters.DocumentContext;
				if (documentContext == null)
				{
					return;
				}
				// Opens the attribute table for the given code id, code kind and data source as a
				// tool window in the TOOLS pane group.
				DockPaneManagerProvider.Instance.ShowToolWindow(new DataAttributeTableViewModel(documentContext, dataAttributeTableParameters.CodeId, dataAttributeTableParameters.CodeKind, dataAttributeTableParameters.DataSource), PaneIds.TOOLS, PaneIds.DATA_ATTRIBUTE_TABLE, false, false, true);
			}
		}
		private static void ShowWebFeatureServiceManager(object obj)
		{
			if (LicenseManager.Instance.TryCheckOut(Product.Features.Base))
			{
				GenericCommandParameters parameters = obj as GenericCommandParameters;
				IDocumentContext documentContext = parameters?.DocumentContext;
				if (documentContext == null)
				{
					return;
				}
				// A non-null result means the pane already exists, so the command toggles its
				// visibility. A null result leads to creating a new tool window with a fresh view
				// model.
				bool? flag = DockPaneManagerProvider.Instance.IsVisible(PaneIds.WEB_FEATURE_SERVICE_MANAGER);
				if (flag.HasValue)
				{
					DockPaneManagerProvider.Instance.SetPaneVisibility(PaneIds.WEB_FEATURE_SERVICE_MANAGER, !flag.Value, true);
					return;
				}
				DockPaneManagerProvider.Instance.ShowToolWindow(new WebFeatureServiceManagerViewModel(documentContext), PaneIds.TOOLS, PaneIds.WEB_FEATURE_SERVICE_MANAGER, false, false, true);
			}
		}
		private static void ShowWebServiceFeatureInfo(object obj)
		{
			if (LicenseManager.Instance.TryCheckOut(Product.Features.Base))
			{
				GenericCommandParameters parameters = obj as GenericCommandParameters;
				IDocumentContext documentContext = parameters?.DocumentContext;
				if (documentContext == null)
				{
					return;
				}
				// Follows the same toggle-or-create pattern as the web feature service manager.
				bool? flag = DockPaneManagerProvider.Instance.IsVisible(PaneIds.WEB_SERVICE_FEATURE_INFO);
				if (flag.HasValue)
				{
					DockPaneManagerProvider.Instance.SetPaneVisibility(PaneIds.WEB_SERVICE_FEATURE_INFO, !flag.Value, true);
					return;
				}
				// This is the first read of the lazy project document provider; its shape manager
				// is given to the new view model.
				DockPaneManagerProvider.Instance.ShowToolWindow(new WebServiceFeatureInfoViewModel(documentContext, ProjectDocumentProvider.Value.ShapeManager), PaneIds.TOOLS, PaneIds.WEB_SERVICE_FEATURE_INFO, false, false, true);
			}
		}
	}
}

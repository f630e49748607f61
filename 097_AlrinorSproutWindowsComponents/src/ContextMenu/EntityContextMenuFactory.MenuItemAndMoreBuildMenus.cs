namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
   using System.Collections.Generic;
   using System.Linq;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.CoordinateSystems;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Dom.Gnss;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Windows.Components.Contracts;
   using Alrinor.Sprout.Windows.ViewModels;
   using Alrinor.Sprout.Workspace;
   using Alrinor.Sprout.Dom.Bim;
   
   /// <summary>
   /// Creates context menus for entities.
   /// </summary>
   public sealed partial class EntityContextMenuFactory
   {
      #region MenuItem

      /// <summary>
      /// Per-item record for one selected entity: the provider decides which menu sections apply,
      /// and the other fields carry its context for building those sections.
      /// </summary>
      private sealed class MenuItem
      {
         #region Children

         /// <summary>
         /// Sub-items under this item's menu entry; may be null when it has none.
         /// </summary>
         private ContextMenuItemViewModel[] children;

         public ContextMenuItemViewModel[] Children
         {
            get
            {
               return this.children;
            }

            set
            {
               this.children = value;
            }
         }

         #endregion

         #region ContextMenuItemViewModel

         private ContextMenuItemViewModel contextMenuItemViewModel;

         public ContextMenuItemViewModel ContextMenuItemViewModel
         {
            get
            {
               return this.contextMenuItemViewModel;
            }

            set
            {
               this.contextMenuItemViewModel = value;
            }
         }

         #endregion

         #region DomainItemViewModel

         private IDomainObjectContainer domainItemViewModel;

         public IDomainObjectContainer DomainItemViewModel
         {
            get
            {
               return this.domainItemViewModel;
            }

            set
            {
               this.domainItemViewModel = value;
            }
         }

         #endregion

         #region MetadataProvider

         private IMetadataProvider metadataProvider;

         public IMetadataProvider MetadataProvider
         {
            get
            {
               return this.metadataProvider;
            }

            set
            {
               this.metadataProvider = value;
            }
         }

         #endregion

         #region ObjectReference

         private IObjectReference objectReference;

         public IObjectReference ObjectReference
         {
            get
            {
               return this.objectReference;
            }

            set
            {
               this.objectReference = value;
            }
         }

         #endregion

         #region Parent

         /// <summary>
         /// Gets or sets the menu item parent.
         /// </summary>
         /// <value>
         /// The parent of the menu item.
         /// </value>
         public MenuItem Parent { get; set; }

         #endregion

         #region SelectionExtension

         /// <summary>
         /// Kept as plain object, so it is passed along with no type checked here.
         /// </summary>
         private object selectionExtension;

         public object SelectionExtension
         {
            get
            {
               return this.selectionExtension;
            }

            set
            {
               this.selectionExtension = value;
            }
         }
         
         #endregion

         #region Derived from the metadata provider

         /// <summary>
         /// Gets the display name of the item's view model, when it has one.
         /// </summary>
         public string DisplayName => (this.domainItemViewModel as Caliburn.Micro.IHaveDisplayName)?.DisplayName;

         /// <summary>
         /// Gets the metadata provider as a feature, or null.
         /// </summary>
         public IFeature Feature => this.metadataProvider as IFeature;

         /// <summary>
         /// Gets the metadata provider as a mesh, or null.
         /// </summary>
         public IUnconstrainedMesh Mesh => this.metadataProvider as IUnconstrainedMesh;

         /// <summary>
         /// Gets a value indicating whether the item stands for a metadata provider.
         /// </summary>
         public bool IsMetadataMenuItem => this.metadataProvider != null;

         /// <summary>
         /// Tells whether the metadata provider is of the given type.
         /// </summary>
         public bool IsMetadataProvider<T>() => this.metadataProvider is T;

         #endregion
      }

      #endregion

      #region Public Methods

      #region Singleton

      /// <summary>
      /// One shared factory for the assembly; the menuItems it holds are shared by every caller of
      /// this instance.
      /// </summary>
#if OTHER_DOMAIN_VERSION
      internal static EntityContextMenuFactory Instance = new EntityContextMenuFactory();
#endif

      #endregion


      #endregion

      #region Private Methods

      private NodeViewModel<ContextMenuItemViewModel> BuildTrackAndIntervalMenu(IEnumerable<MenuItem> menuItems)
      {
         // OfType drops items whose provider is not an IGNSSInterval, including null providers, so
         // the interval menu sees only intervals; an empty result still reaches the call.
         return this.GetTrackAndIntervalContextMenu(menuItems.Select(x => x.MetadataProvider).OfType<IGNSSInterval>());
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildGNSSProcessingResultMenu(IEnumerable<MenuItem> menuItems)
      {
         return this.GetGNSSProcessingResultContextMenu(menuItems.Select(x => x.MetadataProvider).OfType<IGNSSProcessingResult>());
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildGNSSAntennaCalibrationMenu(IEnumerable<MenuItem> menuItems)
      {
         // Unlike the typed sections, this passes the whole MenuItem, not only its provider, so
         // the calibration menu can reach the item's other fields such as Parent, ObjectReference
         // or DomainItemViewModel.
         return this.GetGNSSAntennaCalibrationContextMenu(menuItems.Where(item => item.MetadataProvider is IGNSSAntennaCalibration));
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildLinesMenu(IEnumerable<MenuItem> menuItems)
      {
         return this.GetLinesContextMenu(menuItems.Select(x => x.MetadataProvider).OfType<ILine>());
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildArchiveAuditLogEntryMenu(IEnumerable<MenuItem> menuItems)
      {
         return this.GetArchiveAuditLogEntryContextMenu(menuItems.Select(x => x.MetadataProvider).OfType<IArchiveAuditLogEntry>());
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildGNSSMessageGroupMenu(IEnumerable<MenuItem> menuItems)
      {
         return this.GetGNSSMessageGroupContextMenu(menuItems.Select(x => x.MetadataProvider).OfType<IGNSSMessageGroup>());
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildIfcObjectMenu(IEnumerable<MenuItem> menuItems)
      {
         // Passes whole MenuItem wrappers, like the calibration menu, so the building model menu
         // keeps access to each item's context beyond its metadata provider.
         return this.GetIfcObjectContextMenu(menuItems.Where(item => item.MetadataProvider is IIfcObject));
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildLabelMenu(IEnumerable<MenuItem> menuItems)
      {
         return this.GetLabelContextMenu(menuItems.Select(x => x.MetadataProvider).OfType<ILabel>());
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildDataSourceMenu(IEnumerable<MenuItem> menuItems)
      {
         return this.GetDataSourceContextMenu(menuItems.Select(x => x.MetadataProvider).OfType<IDataSource>());
      }

      private NodeViewModel<ContextMenuItemViewModel> BuildMetadataProviderMenu(IEnumerable<MenuItem> menuItems)
      {
         // No type filter here: every selected item's provider is passed, null providers included,
         // so this section covers the whole selection.
         return this.GetMetadataProviderContextMenu(menuItems.Select(x => x.MetadataProvider));
      }

      #endregion
   }
}

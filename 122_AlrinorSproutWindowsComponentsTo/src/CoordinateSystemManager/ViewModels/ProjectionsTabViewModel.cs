/*
 * Keeps a navigation tree of projections grouped into twelve fixed folders, one per projection
 * parameter family, and keeps it in step with the workspace. The constructor builds the folders,
 * CreateNodes fills them from the perspective's query cache, and Reload applies persistence change
 * messages by removing, then adding, then updating entries. Adding, updating and removing each
 * pick a folder by testing the projection's ProjectionParam against the same chain of interfaces
 * in the same order, and entries inside a folder are matched by projection Id. Each entry's image
 * key comes from GetUsageImageKey, which combines whether the projection is linked to
 * transformation sets and whether it is predefined. CanDelete reads the same link counts from the
 * query cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Service.Localization.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Windows.UserControls;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Controls.GraphicalView;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// Tab view model whose own state is the twelve folder nodes. The tree list, selection,
    /// document context and perspective come from the base tab class, and this class overrides its
    /// CanDelete, Clear, Reload and CreateNodes members.
    /// </summary>
    public class ProjectionsTabViewModel : CoordinateSystemManagerBaseTabViewModel
    {
        /// <summary>
        /// Twelve folder nodes, one per projection family. They are created once in the constructor
        /// and exposed through the properties below. Being readonly, the folders themselves never
        /// change; only their Children collections are filled and emptied.
        /// </summary>
        readonly NodeViewModel<IBaseViewModel> cmr;
        readonly NodeViewModel<IBaseViewModel> cms;
        readonly NodeViewModel<IBaseViewModel> cmt;
        readonly NodeViewModel<IBaseViewModel> cmu;
        readonly NodeViewModel<IBaseViewModel> cmv;
        readonly NodeViewModel<IBaseViewModel> cmw;
        readonly NodeViewModel<IBaseViewModel> cmx;
        readonly NodeViewModel<IBaseViewModel> cmy;
        readonly NodeViewModel<IBaseViewModel> cmz;
        readonly NodeViewModel<IBaseViewModel> cna;
        readonly NodeViewModel<IBaseViewModel> cnb;
        readonly NodeViewModel<IBaseViewModel> cnc;
        #pragma warning disable 1591

        /// <summary>
        /// Builds the twelve folders, appends them to the base tree list in a display order that
        /// differs from the field order, and sets the initial selection.
        /// </summary>
        internal ProjectionsTabViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext) : base(coordinateSystemManagerContext)
        {
               // Each folder wraps a BaseViewModel holding a localized caption from the resources,
               // an empty second string and an icon key. The node also receives a second key
               // string, passed through unchanged.
               cmr = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_CassiniSoldner, string.Empty, "Alrinor16CassiniIcon"),"purehgt");
               cms = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_Customized, string.Empty, "Alrinor16CustomProjecionIcon"),"split.options.16x16");
               cmt = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_DoubleStereograhic, string.Empty, "Alrinor16DoubleStereographicIcon"),"Geodetic.16");
               cmu = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_Lambert2, string.Empty, "Lambert2Icon16"),"split.utilitybar.icon.16x16");
               cmv = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_Lambert1, string.Empty, "Lambert1Icon16"),"symbol.vintage.stove.16x16");
               cmw = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_Mercator, string.Empty, "Alrinor16MercatorIcon"),"data.resample.32x32");
               cmx = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_ObliqueMercator, string.Empty, "Alrinor16ObliqueMercatorIcon"),"3D.size.16x16");
               cmy = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_PolarStereograhic, string.Empty, "Alrinor16PolarStereographicIcon"),"Symbol.Fleur.de.Lys.16.16x16");
               cmz = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_RSO, string.Empty, "Alrinor16RectifiedSkewedOrthometricIcon"),"Impulse.Trace.16");
               cna = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_TransverseMercator, string.Empty, "Alrinor16TransverseMercatorIcon"),"symbol.zigzag.bold");
               cnb = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_TransverseMercator_Srs, string.Empty, "Alrinor16TransverseMercatorSrsSimple"),"repeat2.16x16");
               cnc = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_Projection_UTM, string.Empty, "Alrinor16UtmIcon"),"Template.Customized.16x16");

               // This list fixes the on-screen order of the folders, starting with Mercator, then
               // Transverse Mercator, Oblique Mercator and UTM, and ending with Customized. Moving
               // an entry here changes only the display order, not which folder a projection is
               // filed into.
               NavigationTreeItems.AddRange(new BindableCollection<NodeViewModel<IBaseViewModel>>
                                                {
                                                    MercatorNodeViewModel,
                                                    TransverseMercatorNodeViewModel,
                                                    ObliqueMercatorNodeViewModel,
                                                    UtmNodeViewModel,
                                                    CassiniSoldnerNodeViewModel,
                                                    LambertNodeViewModel,
                                                    Lambert2NodeViewModel,
                                                    PolarStereographicNodeViewModel,
                                                    DoubleStereographicNodeViewModel,
                                                    RectifiedSkewedOrthometricNodeViewModel,
                                                    TransverseMercatorSrsNodeViewModel,
                                                    CustomizedNodeViewModel
                                                });
               // Selection starts at index 0 and the matching first tree item. That is the
               // Mercator folder, provided nothing came before the twelve items appended above.
               SelectedIndex = 0;
               SelectedTreeItem = NavigationTreeItems.FirstOrDefault();
        }

      /// <summary>
      /// Delete is offered only when the selection holds at least one projection that no
      /// transformation set uses.
      /// </summary>
      public override bool CanDelete
        {
            get
            {
                // The selection can hold entities of any kind; only those implementing IProjection
                // are considered.
                var selectedProjections = CoordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<IProjection>().ToList();
                // No selected projection, including an empty selection, gives false, so delete
                // stays disabled.
                if (selectedProjections.Count <= 0)
                {
                    return false;
                }
                // The query cache is cast to the concrete QueryCache to reach
                // ProjectionToTransformationSets. A perspective whose cache is another type would
                // make this cast throw InvalidCastException.
                var queryCache = (QueryCache)CoordinateSystemManagerContext.Perspective.QueryCache;
                // Any means one unlinked projection is enough. For example, with two projections
                // selected, one used by 3 transformation sets and one by 0, the result is true.
                return selectedProjections.Any(projection => queryCache.ProjectionToTransformationSets[projection].Count == 0);
            }
        }

        /// <summary>
        /// Each folder property returns the field created in the constructor. The add, update,
        /// remove and clear paths all go through these properties rather than the fields.
        /// </summary>
        public NodeViewModel<IBaseViewModel> CassiniSoldnerNodeViewModel
        {
            get { return cmr; }
        }

          public NodeViewModel<IBaseViewModel> CustomizedNodeViewModel
        {
            get { return cms; }
        }
        public NodeViewModel<IBaseViewModel> DoubleStereographicNodeViewModel
        {
            get { return cmt; }
        }
        public NodeViewModel<IBaseViewModel> Lambert2NodeViewModel
        {
            get { return cmu; }
        }
        public NodeViewModel<IBaseViewModel> LambertNodeViewModel
        {
            get { return cmv; }
        }
        public NodeViewModel<IBaseViewModel> MercatorNodeViewModel
        {
            get { return cmw; }
        }
        public NodeViewModel<IBaseViewModel> ObliqueMercatorNodeViewModel
        {
            get { return cmx; }
        }
        public NodeViewModel<IBaseViewModel> PolarStereographicNodeViewModel
        {
            get { return cmy; }
        }
        public NodeViewModel<IBaseViewModel> RectifiedSkewedOrthometricNodeViewModel
        {
            get { return cmz; }
        }
        public NodeViewModel<IBaseViewModel> TransverseMercatorNodeViewModel
        {
            get { return cna; }
        }
        public NodeViewModel<IBaseViewModel> TransverseMercatorSrsNodeViewModel
        {
            get { return cnb; }
        }
        public NodeViewModel<IBaseViewModel> UtmNodeViewModel
        {
            get { return cnc; }
        }

        /// <summary>
        /// Empties all twelve folders, passing destroy and syncUpdate through to each Children
        /// collection. The folders stay in the tree, so CreateNodes or Reload can refill them
        /// afterwards.
        /// </summary>
        public override void Clear(bool destroy, bool syncUpdate)
        {
            CassiniSoldnerNodeViewModel.Children.Clear(destroy, syncUpdate);
            DoubleStereographicNodeViewModel.Children.Clear(destroy, syncUpdate);
            Lambert2NodeViewModel.Children.Clear(destroy, syncUpdate);
            LambertNodeViewModel.Children.Clear(destroy, syncUpdate);
            MercatorNodeViewModel.Children.Clear(destroy, syncUpdate);
            ObliqueMercatorNodeViewModel.Children.Clear(destroy, syncUpdate);
            PolarStereographicNodeViewModel.Children.Clear(destroy, syncUpdate);
            RectifiedSkewedOrthometricNodeViewModel.Children.Clear(destroy, syncUpdate);
            TransverseMercatorNodeViewModel.Children.Clear(destroy, syncUpdate);
            TransverseMercatorSrsNodeViewModel.Children.Clear(destroy, syncUpdate);
            UtmNodeViewModel.Children.Clear(destroy, syncUpdate);
            CustomizedNodeViewModel.Children.Clear(destroy, syncUpdate);
        }

        /// <summary>
        /// Both parameters are typed object and cast inside. Passing anything other than an
        /// IProjection and a QueryCache throws InvalidCastException.
        /// </summary>
        private static string GetUsageImageKey(object projection, object queryCache)
        {
            // Usage starts empty and gains one flag per test, so the two facts combine as bit
            // flags.
            var usage = CoordinateSystemComponentUsage.None;
            // A projection used by one or more transformation sets is marked Linked, the same
            // count that CanDelete checks for zero.
            if (((QueryCache)queryCache).ProjectionToTransformationSets[(IProjection)projection].Count > 0)
            {
                usage |= CoordinateSystemComponentUsage.Linked;
            }

            // Projections the ProjectionManager singleton reports as predefined also get the
            // Predefined flag.
            if (ProjectionManager.Instance.IsPredefined((IProjection)projection))
            {
                usage |= CoordinateSystemComponentUsage.Predefined;
            }

            // The combined flags go to the base class overload, which is named explicitly because
            // this private method shares its name. For example, a linked projection that is not
            // predefined passes Linked alone, while one that is both passes Linked | Predefined.
            return CoordinateSystemManagerBaseTabViewModel.GetUsageImageKey(usage);
        }

        /// <summary>
        /// Applies a persistence change message to the tree. Removals run first, then additions,
        /// then modifications.
        /// </summary>
        public override void Reload(PersistenceCatalogEventArgs message)
        {
            // Messages with no Projection changes leave the tree untouched.
            if (!message.AnyChangesOfType<Projection>())
            {
                return;
            }

            // Removal finds the folder from the projection's current parameter type and deletes
            // the child with the same Id.
            foreach (var projection in message.RemovedEntitiesOfType<Projection>())
            {
                RemoveProjection(projection);
            }

            // New projections go through the same path as the initial load in CreateNodes.
            foreach (var projection in message.NewEntitiesOfType<Projection>())
            {
                CreateAndAddNodeViewModel(projection);
            }

            // Modified projections update their existing entry in place. One with no entry in its
            // folder is created there instead, through the fallback in ModifyProjection.
            foreach (var projection in message.ModifiedEntitiesOfType<Projection>())
            {
                ModifyProjection(projection);
            }
        }

        /// <summary>
        /// Adds one entry per projection held in the perspective's query cache. It only adds
        /// entries; emptying the folders is left to Clear.
        /// </summary>
        protected override void CreateNodes()
        {
            foreach (var projection in CoordinateSystemManagerContext.Perspective.QueryCache.Projections)
            {
                CreateAndAddNodeViewModel(projection);
            }
        }

        #region NodeViewModels creation and modification

        /// <summary>
        /// Builds a grid view model for one projection and adds it, wrapped in a node, to the
        /// folder that matches its parameter type.
        /// </summary>
        private void CreateAndAddNodeViewModel(IProjection projection)
        {
            // Without a projection or its ProjectionParam no folder can be chosen, so nothing is
            // added.
            if (projection == null || projection.ProjectionParam == null)
            {
                return;
            }

            // The image key and representation are computed once here and shared by whichever
            // branch below runs.
            var imageName = (string)GetUsageImageKey(projection, CoordinateSystemManagerContext.Perspective.QueryCache);
            var representation = projection.Representation(CoordinateSystemManagerContext.Perspective);

            // The branches test interfaces in a fixed order, and only the first match runs. If a
            // parameter object implements several of these interfaces, reordering the tests would
            // move it to another folder. ModifyProjection and RemoveProjection repeat this same
            // order so that they look in the folder used here.
            if (projection.ProjectionParam is ICassiniSoldner)
            {
                // Every branch builds its own grid view model type from a new
                // DomainItemViewModelContext over the document context, the projection and its
                // representation, then sets ImageKey before the node is added.
                CassiniSoldnerNodeViewModel.Children.Add(new NodeViewModel<ProjectionCassiniSoldnerGridViewModel>(new ProjectionCassiniSoldnerGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is IDoubleStereographic)
            {
                DoubleStereographicNodeViewModel.Children.Add(new NodeViewModel<ProjectionDoubleStereographicGridViewModel>(new ProjectionDoubleStereographicGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is ILambert2)
            {
                // ILambert2 is tested before ILambert, so a parameter that satisfies both ends up
                // in the Lambert2 folder.
                Lambert2NodeViewModel.Children.Add(new NodeViewModel<ProjectionLambert2GridViewModel>(new ProjectionLambert2GridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is ILambert)
            {
                LambertNodeViewModel.Children.Add(new NodeViewModel<ProjectionLambertGridViewModel>(new ProjectionLambertGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is IMercator)
            {
                MercatorNodeViewModel.Children.Add(new NodeViewModel<ProjectionMercatorGridViewModel>(new ProjectionMercatorGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is IObliqueMercator)
            {
                ObliqueMercatorNodeViewModel.Children.Add(new NodeViewModel<ProjectionjObliqueMercatorGridViewModel>(new ProjectionjObliqueMercatorGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is IPolarStereographic)
            {
                PolarStereographicNodeViewModel.Children.Add(new NodeViewModel<ProjectionPolarStereographicGridViewModel>(new ProjectionPolarStereographicGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is IRectifiedSkewedOrthometric)
            {
                RectifiedSkewedOrthometricNodeViewModel.Children.Add(new NodeViewModel<ProjectionRectifiedSkewedOrthometricGridViewModel>(new ProjectionRectifiedSkewedOrthometricGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is ITransverseMercator)
            {
                // ITransverseMercator is tested before ITransverseMercatorSRS, so a parameter that
                // satisfies both goes to the plain Transverse Mercator folder.
                TransverseMercatorNodeViewModel.Children.Add(new NodeViewModel<ProjectionTransverseMercatorGridViewModel>(new ProjectionTransverseMercatorGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is ITransverseMercatorSRS)
            {
                // Written as separate steps instead of an object initializer. The result is the
                // same as in the other branches: ImageKey is set before the view model is wrapped
                // and added.
                var tsrsNode = TransverseMercatorSrsNodeViewModel.Children;
                var tsrsProjectionSrsViewModel = new ProjectionTransverseMercatorSrsGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation);
                tsrsProjectionSrsViewModel.ImageKey = imageName;
                tsrsNode.Add(new NodeViewModel<ProjectionTransverseMercatorSrsGridViewModel>(tsrsProjectionSrsViewModel));
            }
            else if (projection.ProjectionParam is IUtm)
            {
                UtmNodeViewModel.Children.Add(new NodeViewModel<ProjectionUtmGridViewModel>(new ProjectionUtmGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
            else if (projection.ProjectionParam is ICustomized)
            {
                // This is the last branch. A parameter that matches none of the twelve interfaces
                // gets no entry and raises no error.
                CustomizedNodeViewModel.Children.Add(new NodeViewModel<ProjectionCustomizedGridViewModel>(new ProjectionCustomizedGridViewModel(new DomainItemViewModelContext(DocumentContext), projection, representation)
                {
                    ImageKey = imageName
                }));
            }
        }

        /// <summary>
        /// Picks the folder for a modified projection using the same interface order as
        /// CreateAndAddNodeViewModel, then hands it to the overload below.
        /// </summary>
        private void ModifyProjection(Projection projection)
        {
            // A null projection or a null parameter is ignored, as it is when adding.
            if (projection == null || projection.ProjectionParam == null)
            {
                return;
            }

            if (projection.ProjectionParam is ICassiniSoldner)
            {
                ModifyProjection(CassiniSoldnerNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is IDoubleStereographic)
            {
                ModifyProjection(DoubleStereographicNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is ILambert2)
            {
                ModifyProjection(Lambert2NodeViewModel, projection);
            }
            else if (projection.ProjectionParam is ILambert)
            {
                ModifyProjection(LambertNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is IMercator)
            {
                ModifyProjection(MercatorNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is IObliqueMercator)
            {
                ModifyProjection(ObliqueMercatorNodeViewModel,
                                 projection);
            }
            else if (projection.ProjectionParam is IPolarStereographic)
            {
                ModifyProjection(PolarStereographicNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is IRectifiedSkewedOrthometric)
            {
                ModifyProjection(RectifiedSkewedOrthometricNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is ITransverseMercator)
            {
                ModifyProjection(TransverseMercatorNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is ITransverseMercatorSRS)
            {
                ModifyProjection(TransverseMercatorSrsNodeViewModel,
                                 projection);
            }
            else if (projection.ProjectionParam is IUtm)
            {
                ModifyProjection(UtmNodeViewModel, projection);
            }
            else if (projection.ProjectionParam is ICustomized)
            {
                ModifyProjection(CustomizedNodeViewModel,
                                 projection);
            }
        }

        /// <summary>
        /// Updates the entry for this projection in the given folder in place, or creates one if
        /// the folder has none.
        /// </summary>
        private void ModifyProjection(NodeViewModel nodeViewModel, Projection projection)
        {
            NodeViewModel viewModel;
            ProjectionBaseGridViewModel projectViewModel;

            // Entries are looked up by projection Id, the same key that RemoveById uses.
            if (nodeViewModel.Children.TryGetValue(projection.Id, out viewModel))
            {
                // Only entries whose value is a ProjectionBaseGridViewModel can be updated. Any
                // other value is left as it is.
                projectViewModel = viewModel.ValueViewModel as ProjectionBaseGridViewModel;

                if (projectViewModel != null)
                {
                    // The view model receives the changed projection together with a freshly
                    // computed representation for the current perspective.
                    projectViewModel.
                        UpdateProjection(projection, projection.Representation(CoordinateSystemManagerContext.Perspective));

                    // The image key is recomputed because the linked or predefined state may have
                    // changed since the entry was built.
                    projectViewModel.ImageKey = (string)GetUsageImageKey(projection, CoordinateSystemManagerContext.Perspective.QueryCache);
                }
                // Returning here, even when the value had another type, keeps the fallback below
                // from adding a second entry with the same Id.
                return;
            }

            // No entry with this Id exists in the folder, so the projection is added as new.
            // CreateAndAddNodeViewModel chooses the folder again from the parameter type.
            CreateAndAddNodeViewModel(projection);
        }

        /// <summary>
        /// Removes a projection's entry from the folder chosen by its current parameter type, using
        /// the same interface order as when adding.
        /// </summary>
        private void RemoveProjection(Projection projection)
        {
            // A projection without a parameter cannot be routed to a folder, so nothing is
            // removed.
            if (projection == null || projection.ProjectionParam == null)
            {
                return;
            }

            if (projection.ProjectionParam is ICassiniSoldner)
            {
                // Each branch removes only the child whose key matches projection.Id in that one
                // folder.
                CassiniSoldnerNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is IDoubleStereographic)
            {
                DoubleStereographicNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is ILambert2)
            {
                Lambert2NodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is ILambert)
            {
                LambertNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is IMercator)
            {
                MercatorNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is IObliqueMercator)
            {
                ObliqueMercatorNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is IPolarStereographic)
            {
                PolarStereographicNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is IRectifiedSkewedOrthometric)
            {
                RectifiedSkewedOrthometricNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is ITransverseMercator)
            {
                TransverseMercatorNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is ITransverseMercatorSRS)
            {
                TransverseMercatorSrsNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is IUtm)
            {
                UtmNodeViewModel.Children.RemoveById(projection.Id);
            }
            else if (projection.ProjectionParam is ICustomized)
            {
                CustomizedNodeViewModel.Children.RemoveById(projection.Id);
            }
        }
        #endregion NodeViewModels creation and modification

    }
}

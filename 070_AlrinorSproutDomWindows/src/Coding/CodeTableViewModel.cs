using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;


namespace Alrinor.Sprout.Dom.Windows.Coding
{
	/// <summary>
	/// View and edit wrapper for <see cref="CodeTable"/>.
	/// </summary>
    [MetadataType(typeof(CodeTableMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class CodeTableViewModel : GroupableViewModel, ICodeTable, IMetadataProvider, IEquatable<ICodeTable> 
	{
		private readonly List<LayerViewModel> extraLayers = new List<LayerViewModel>();
		private readonly object syncRoot = new object();
		private LayerViewModel defaultLayer;
		private object managmentView;
		private DateTime created;
		private string defaultClassification;
		private string name;
		private string description;
		private IContact creator;
		private List<ICodeGroup> codeGroups;
		private List<ILayer> layers;
		private List<IBlock> blocks;
		private List<ILineStyle> lineStyles;

	    /// <summary>
		/// Gets the default layer.
		/// </summary>
		/// <value>
		/// The default layer.
		/// </value>
		public LayerViewModel DefaultLayer
	    {
	        get
	        {
                lock (syncRoot)
	            {
	                if (defaultLayer != null) return defaultLayer;

	                LayerViewModel layer = GetLayers().OfType<LayerViewModel>().FirstOrDefault(l => l.IsDefaultLayer());

	                if (layer == null)
	                {
	                    layer = SproutDomainViewModel.TryBox<LayerViewModel>(new Layer());
	                    layer.SetNameToDefault();
                        layer.Style = SproutDomainViewModel.TryBox<IFeatureStyle>(new FeatureStyle());
	                    layer.Commit();
	                    AddLayer(layer);
	                }

	                defaultLayer = layer;
	                return defaultLayer;
	            }
	        }
	    }

        /// <summary>
        /// Gets all layers.
        /// </summary>
        /// <value>
        /// All layers.
        /// </value>
        public IEnumerable<ILayer> AllLayers
        {
            get { return GetLayers(); }
        }

        /// <summary>
        /// Gets or sets the managment view model.
        /// </summary>
        /// <value>
        /// The managment view model.
        /// </value>
        public object ManagmentViewModel
        {
            get
            {
                return managmentView;
            }
            set
            {
                managmentView = value;
                RaisePropertyChangedEvent(nameof(ManagmentViewModel));
            }
        }

        /// <summary>
	    /// Adds a new <see cref="CodeGroupViewModel"/> to the Code Table.
	    /// </summary>
	    /// <param name="newVm">The new <see cref="CodeGroupViewModel"/>.</param>
        public void AddGroup(CodeGroupViewModel newVm)
	    {
			codeGroups = new List<ICodeGroup>(codeGroups) {newVm};
			RaisePropertyChangedEvent(nameof(CodeGroups));
	    }

		/// <summary>
		/// Add a layer to the code table,
		/// so it is exported in core.dxf even when it is not used by codes.
		/// </summary>
		/// <param name="vm">The layer view model.</param>
		public void AddLayer(LayerViewModel vm)
		{
			extraLayers.Add(vm);
			RaiseLayersChanged();
		}

        /// <summary>
        /// Deletes the code group.
        /// </summary>
        /// <param name="codeGroupViewModel">The code group view model.</param>
		public void DeleteCodeGroup(CodeGroupViewModel codeGroupViewModel)
		{
			codeGroups = new List<ICodeGroup>(codeGroups);
			codeGroups.Remove(codeGroupViewModel);
			RaisePropertyChangedEvent(nameof(CodeGroups));
		}

        /// <summary>
        /// Deletes the layer of the code group.
        /// </summary>
        /// <param name="layer">The layer.</param>
        public void DeleteLayer(LayerViewModel layer)
        {
            extraLayers.Remove(layer);

            // we cant remove the layer that any code group or code within it has assigned, 
            // so we need to fix them and thus reassign them to the default layer.
            foreach (var cg in codeGroups.OfType<CodeGroupViewModel>())
            {
                if (cg.Layer == layer)
                {
                    cg.Layer = null;
                    cg.StyleSource = FeatureStyleSource.Layer;
                }

                foreach (var c in cg.Codes)
                {
                    if (c.Layer != layer) continue;

                    c.Layer = null;
                    c.StyleSource = FeatureStyleSource.Layer;
                }
            }

            RaiseLayersChanged();
        }

        /// <summary>
        /// Gets all layers including legacy layers.
        /// with the later the inconsistent states of the model are removed.
        /// </summary>
        /// <returns>The layers.</returns>
        public IEnumerable<ILayer> GetLayers()
		{
		    List<ILayer> collectedLayers = new List<ILayer>();
			foreach (ICodeGroup cg in codeGroups)
			{
				if (cg.StyleSource == FeatureStyleSource.CodeGroupLegacy || cg.StyleSource == FeatureStyleSource.CodeTable)
				{
					if (cg.Layer != null && !collectedLayers.Contains(cg.Layer))
					{
						collectedLayers.Add(cg.Layer);
					}
				}
				foreach (var c in cg.Codes)
				{
					if (c.Layer != null && !collectedLayers.Contains(c.Layer))
					{
						collectedLayers.Add(c.Layer);
					}
				}
			}

			// the models legacy layers might not be properly removed from the extraLayers Collection
			foreach (ILayer layerInCodeTable in collectedLayers)
			{
				if (extraLayers.Contains((LayerViewModel)layerInCodeTable))
				{
					extraLayers.Remove((LayerViewModel)layerInCodeTable);
				}
			}

		    collectedLayers.AddRange(extraLayers);

            return collectedLayers;
		}

        /// <summary>
        ///Raises the layers changed.
        /// </summary>
        internal void RaiseLayersChanged()
        {
            RaisePropertyChangedEvent(nameof(Layers));
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTableViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="boxedObject"/> is null.</exception>
        public CodeTableViewModel(CodeTable boxedObject) :this()
		{
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

			BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance with empty collections.
		/// </summary>
		protected CodeTableViewModel()
		{
		    created = DateTime.Now;
		    codeGroups = new List<ICodeGroup>();
			layers = new List<ILayer>();
			blocks = new List<IBlock>();
			lineStyles = new List<ILineStyle>();
		}
        #endregion

        #region Properties

        /// <summary>Gets or sets the creation time.</summary>
        /// <value>The creation time.</value>
        public DateTime Created
        {
            get => created;
            set
            {
                if (Equals(value, created))
                {
                    return;
                }
                created = value;
                RaisePropertyChangedEvent(nameof(Created));
            }
        }

        /// <summary>Gets or sets the default classification.</summary>
        /// <value>The default classification.</value>
		public string DefaultClassification
        {
            get => defaultClassification;
		    set
            {
                if (Equals(value, defaultClassification))
                {
                    return;
                }
                defaultClassification = value;
                RaisePropertyChangedEvent(nameof(DefaultClassification));
            }
        }

        /// <summary>Gets or sets the name.</summary>
        /// <value>The name.</value>
        public string Name
        {
            get => name;
            set
            {
                if (!Equals(value, name))
                {
                    name = value;
                    RaisePropertyChangedEvent(nameof(Name));
                }
            }
        }

        /// <summary>Gets or sets the description.</summary>
        /// <value>The description.</value>
        public string Description
        {
            get => description;
            set
            {
                if (Equals(value, description))
                {
                    return;
                }
                description = value;
                RaisePropertyChangedEvent(nameof(Description));
            }
        }

        /// <summary>Gets or sets the creator.</summary>
        /// <value>The creator.</value>
        public IContact Creator
        {
            get => creator;
            set
            {
                if (value == creator)
                {
                    return;
                }
                creator = value;
                RaisePropertyChangedEvent(nameof(Creator));
            }
        }

        /// <summary>Gets or sets the Code Groups.</summary>
        /// <value>The Code Groups.</value>
        public List<ICodeGroup> CodeGroups
        {
            get => codeGroups;
            private set
            {
                if (!object.Equals(value, codeGroups))
                {
                    codeGroups = value;
                    RaisePropertyChangedEvent(nameof(CodeGroups));
                }
            }
        }

        /// <summary>Gets or sets the Layers.</summary>
        /// <value>The Layers.</value>
        public List<ILayer> Layers
        {
            get => layers;
            private set
            {
                if (!object.Equals(value, layers))
                {
                    layers = value;
                    RaisePropertyChangedEvent(nameof(Layers));
                }
            }
        }

        /// <summary>Gets or sets the Blocks.</summary>
        /// <value>The Blocks.</value>
        public List<IBlock> Blocks
        {
            get => blocks;
            private set
            {
                if (!object.Equals(value, blocks))
                {
                    blocks = value;
                    RaisePropertyChangedEvent(nameof(Blocks));
                }
            }
        }

        /// <summary>Gets or sets the Line Styles.</summary>
        /// <value>The Line Styles.</value>
        public List<ILineStyle> LineStyles
        {
            get => lineStyles;
            private set
            {
                if (!object.Equals(value, lineStyles))
                {
                    lineStyles = value;
                    RaisePropertyChangedEvent(nameof(LineStyles));
                }
            }
        }

        #endregion

        #region IEquatable

        /// <inheritdoc />
        public bool Equals(ICodeTable other)
        {
            return CodeTableMetadata.AreEqual(this, other);
        }

        #endregion
    }
}

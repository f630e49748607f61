using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Represents a <see cref="ILayer"/> as a view model for use in a grid.
    /// </summary>
    public sealed class LayerGridViewModel
        : ValidatingGridViewModel, IAutoEditElement
    {
        /// <summary>
        /// A <see cref="LayerGridViewModel"/> that represents <see cref="None"/>.
        /// </summary>
        public static readonly LayerGridViewModel None = new LayerGridViewModel(
            DomainItemViewModelContext.Empty,
            new Layer { Name = Properties.Resources.None },
            Properties.Resources.None);

        /// <summary>
        /// A value indicating whether the layer has an overlay style.
        /// </summary>
        private readonly bool isOverlay;

        /// <summary>
        /// The overlay style of the layer.
        /// </summary>
        private readonly IOverlayStyle overlayStyle;

        /// <summary>
        /// The line style name.
        /// </summary>
        private string lineStyleName;

        /// <summary>
        /// The identifier.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// A value indicating whether this instance is virtual.
        /// </summary>
        private readonly bool isVirtual;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
        /// <param name="layer">The <see cref="ILayer"/>.</param>
        public LayerGridViewModel(
            DomainItemViewModelContext context,
            ILayer layer)
            : base(context, (IDomainObject)layer)
        {
            // A layer without a stored identifier gets a fresh GUID, so every row still has a
            // unique Id; IsVirtual records that the Id was made up here and not taken from the
            // layer.
            var layerId = this.LayerViewModel.Id();
            if (layerId != null)
            {
                this.id = layerId;
                this.isVirtual = false;
            }
            else
            {
                this.id = Guid.NewGuid().ToString();
                this.isVirtual = true;
            }

            // Only predefined layers can carry an overlay style; any other layer kind leaves
            // overlayStyle null and so isOverlay false.
            var predefinedLayer = this.LayerViewModel as PredefinedLayer;
            if (predefinedLayer != null)
            {
                this.overlayStyle = predefinedLayer.OverlayStyle;
            }

            // isOverlay is fixed at construction, so a style assigned to the layer later does not
            // move the row between overlay and ordinary handling.
            this.isOverlay = this.overlayStyle != null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
        /// <param name="layer">The <see cref="ILayer"/>.</param>
        /// <param name="name">The name.</param>
        public LayerGridViewModel(DomainItemViewModelContext context, ILayer layer, string name)
            : base(context, (IDomainObject)layer, name)
        {
        }

        /// <summary>
        /// Gets the <see cref="CodeManagerContext"/>.
        /// </summary>
        public CodeManagerContext CodeManagerContext
        {
            get
            {
                return this.Context as CodeManagerContext;
            }
        }

        /// <summary>
        /// Gets the string the user can use to filter the grid.
        /// </summary>
        public override string FilterName
        {
            // The data source name is appended so that typing the source name in the filter also
            // matches the row.
            get { return base.FilterName + this.Source; }
        }

        /// <summary>
        /// Gets a value indicating whether this layer has an editable shading color.
        /// </summary>
        public bool HasShadingColor
        {
            get { return this.LayerViewModel.IsApplicable(ApplicableLayerAttributes.ShadingColor); }
        }

        /// <summary>
        /// Gets a value indicating whether this layer has an editable stroke color.
        /// </summary>
        public bool HasStrokeColor
        {
            get { return this.LayerViewModel.IsApplicable(ApplicableLayerAttributes.StrokeColor); }
        }

        /// <summary>
        /// Gets a value indicating whether this layer has an editable stroke pattern.
        /// </summary>
        public bool HasStrokePattern
        {
            get { return this.LayerViewModel.IsApplicable(ApplicableLayerAttributes.StrokePattern); }
        }

        /// <summary>
        /// Gets a value indicating whether this layer has an editable stroke thickness.
        /// </summary>
        public bool HasStrokeThickness
        {
            get { return this.LayerViewModel.IsApplicable(ApplicableLayerAttributes.StrokeThickness); }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public override string Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this layer can be exported.
        /// </summary>
        public bool? IsExportable
        {
            get
            {
                // A null value marks the cell as not applicable. The setter ignores null, so the
                // grid can hand the value back unchanged.
                return this.IsExportableReadOnly ? (bool?)null : this.LayerViewModel.IsExportable;
            }

            set
            {
                // Null comes from rows where the attribute does not apply and is never written to
                // the layer.
                if (!value.HasValue)
                {
                    return;
                }

                this.LayerViewModel.IsExportable = value.Value;
                this.NotifyOfPropertyChange("IsExportable");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="IsExportable"/> property is read only.
        /// </summary>
        public bool IsExportableReadOnly
        {
            get { return !this.LayerViewModel.IsApplicable(ApplicableLayerAttributes.IsExportable); }
        }

        /// <summary>
        /// Gets a value indicating whether the layer name is read only.
        /// Read only, if it is a default or a predefined layer.
        /// </summary>
        public bool IsLayerNameReadOnly
        {
            get
            {
                // Survey and predefined layers keep their fixed names; only other layer kinds can
                // be renamed.
                return
                    this.LayerViewModel.LayerKind == LayerKind.Survey ||
                    this.LayerViewModel.LayerKind == LayerKind.PredefinedLayer;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this layer is locked.
        /// </summary>
        public bool? IsLock
        {
            get
            {
                return this.IsLockReadOnly ? (bool?)null : this.LayerViewModel.IsLocked;
            }

            set
            {
                if (!value.HasValue)
                {
                    return;
                }

                this.LayerViewModel.IsLocked = value.Value;
                this.NotifyOfPropertyChange("IsLock");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="IsLock"/> property is read only.
        /// </summary>
        public bool IsLockReadOnly
        {
            get { return !this.LayerViewModel.IsApplicable(ApplicableLayerAttributes.IsLocked); }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="ShadingColor"/> property is read only.
        /// </summary>
        public bool IsShadingColorReadOnly
        {
            get { return !this.HasShadingColor; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="StrokeColor"/> property is read only.
        /// </summary>
        public bool IsStrokeColorReadOnly
        {
            get { return !this.HasStrokeColor; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="StrokePattern"/> property is read only.
        /// </summary>
        public bool IsStrokePatternReadOnly
        {
            get { return !this.HasStrokePattern; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="StrokeThickness"/> property is read only.
        /// </summary>
        public bool IsStrokeThicknessReadOnly
        {
            get { return !this.HasStrokeThickness; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is virtual.
        /// </summary>
        public bool IsVirtual
        {
            get
            {
                return this.isVirtual;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this layer is visible.
        /// </summary>
        public bool? IsVisible
        {
            get
            {
                // Unlike the lock and export columns, this checks applicability directly rather
                // than through a read-only property.
                return this.LayerViewModel.IsApplicable(ApplicableLayerAttributes.IsVisible) ? this.LayerViewModel.IsVisible : (bool?)null;
            }

            set
            {
                if (!value.HasValue)
                {
                    return;
                }

                this.LayerViewModel.IsVisible = value.Value;
                this.NotifyOfPropertyChange("IsVisible");
            }
        }

        /// <summary>
        /// Gets the <see cref="ILayer"/>.
        /// </summary>
        public ILayer LayerViewModel
        {
            get
            {
                return (ILayer)this.DomainViewModel;
            }
        }

        /// <summary>
        /// Gets the line style definition.
        /// </summary>
        public string LineStyleDefinition
        {
            get
            {
                ILineStyle lineStyle = null;
                // The code table of the current code manager is searched first, and the library
                // line styles only when nothing matches there. An empty or unresolved name gives
                // an empty definition.
                if (!string.IsNullOrEmpty(this.LineStyleName))
                {
                    if (this.CodeManagerContext != null)
                    {
                        var codeTable = this.CodeManagerContext.CurrentCodeTable;
                        if (codeTable != null)
                        {
                            var codeTableDomainViewModel = codeTable.CodeTableDomainViewModel;
                            if (codeTableDomainViewModel != null)
                            {
                                var list = codeTableDomainViewModel.LineStyles;
                                if (list != null)
                                {
                                    lineStyle = list.FirstOrDefault(ls => ls.Name.Equals(this.lineStyleName));
                                }
                            }
                        }
                    }

                    if (lineStyle == null)
                    {
                        // Context.QueryCache is used without a null check, so any row with a line
                        // style name needs a context that supplies it.
                        lineStyle = this.Context.QueryCache.LibraryLineStyles.FirstOrDefault(ls => ls.Name.Equals(this.lineStyleName));
                    }
                }

                return lineStyle == null ? string.Empty : lineStyle.Definition;
            }
        }

        /// <summary>
        /// Gets or sets the line style name.
        /// </summary>
        public string LineStyleName
        {
            get
            {
                if (string.IsNullOrEmpty(this.lineStyleName))
                {
                    // When no name is stored, the name is taken from the numeric stroke pattern,
                    // with a missing style treated as pattern 0, and cached in the field so later
                    // reads return the same name.
                    this.lineStyleName = !string.IsNullOrEmpty(this.LayerStyle?.LineStyleName)
                        ? this.LayerStyle.LineStyleName
                        : Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.LayerStyle?.StrokePattern ?? 0);
                }

                return this.lineStyleName;
            }

            set
            {
                if (string.Equals(this.lineStyleName, value))
                {
                    return;
                }

                this.lineStyleName = value;
                // A predefined pattern is stored as an empty line style name and kept only as the
                // numeric StrokePattern; a custom name is stored as is.
                if (!this.isOverlay)
                {
                    this.LayerStyle.LineStyleName = Alrinor.Sprout.Media.StrokePattern.IsPredefinedPattern(this.lineStyleName)
                        ? string.Empty
                        : this.lineStyleName;
                }
                // This goes through the StrokePattern property, so LineStyleDefinition and the
                // pattern column are notified as well. Because lineStyleName is already set, that
                // setter does not overwrite it.
                this.StrokePattern = Alrinor.Sprout.Media.StrokePattern.GetPattern(this.lineStyleName);
                this.NotifyOfPropertyChange("LineStyleName");
                this.NotifyOfPropertyChange("LineStyleDefinition");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ShadingColor"/>.
        /// </summary>
        public Color? ShadingColor
        {
            get
            {
                // Overlay layers have no shading colour, so the value is null and any edit is
                // ignored.
                if (!this.HasShadingColor || this.isOverlay)
                {
                    return null;
                }

                return this.LayerViewModel.Style?.ShadingColor ?? null;
            }

            set
            {
                if (!value.HasValue || this.isOverlay)
                {
                    return;
                }

                this.LayerStyle.ShadingColor = value.Value;
                this.NotifyOfPropertyChange("ShadingColor");
            }
        }

        /// <summary>
        /// Gets the source of the <see cref="ILayer"/>.
        /// </summary>
        public string Source
        {
            get { return this.LayerViewModel.DataSource().Name; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to start edit on first column on load.
        /// </summary>
        public bool StartEditOnFirstColumnOnLoad { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="StrokeColor"/>.
        /// </summary>
        public Color? StrokeColor
        {
            get
            {
                if (!this.HasStrokeColor)
                {
                    return null;
                }

                // Overlay rows read and write the overlay brush colour in place of the layer
                // style, because LayerStyle is null for them.
                return this.isOverlay ? (Color?)this.overlayStyle.BrushColor : this.LayerViewModel.Style?.StrokeColor ?? null;
            }

            set
            {
                if (!value.HasValue)
                {
                    return;
                }

                if (this.isOverlay)
                {
                    this.overlayStyle.BrushColor = value.Value;
                }
                else
                {
                    this.LayerStyle.StrokeColor = value.Value;
                }

                this.NotifyOfPropertyChange("StrokeColor");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="StrokePattern"/>.
        /// </summary>
        public int? StrokePattern
        {
            get
            {
                if (!this.HasStrokePattern)
                {
                    return null;
                }

                // Overlay rows always show no pattern. This checks overlayStyle directly, which
                // gives the same result as isOverlay.
                return this.overlayStyle == null ? this.LayerViewModel.Style?.StrokePattern ?? null : null;
            }

            set
            {
                if (!value.HasValue || this.isOverlay)
                {
                    return;
                }

                this.LayerStyle.StrokePattern = value.Value;
                // A line style name that was already chosen is kept; a name is only derived from
                // the new pattern when none is set yet.
                if (string.IsNullOrEmpty(this.lineStyleName))
                {
                    this.lineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.LayerStyle.StrokePattern);
                    this.NotifyOfPropertyChange("LineStyleName");
                }

                this.NotifyOfPropertyChange("StrokePattern");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="StrokeThickness"/>.
        /// </summary>
        public int? StrokeThickness
        {
            get
            {
                // A layer with no style shows nothing here instead of creating a default style on
                // read.
                if (!this.HasStrokeThickness || this.isOverlay || this.LayerViewModel.Style == null)
                {
                    return null;
                }

                var strokeThickness = this.LayerViewModel.Style.StrokeThickness;
                // A stored thickness of 0 is shown as 1 before it is converted to the 7200 dpi
                // scale, so the grid never displays zero.
                if (this.LayerViewModel.Style.StrokeThickness == 0)
                {
                    strokeThickness = 1;
                }

                return FeatureStyle.GetStrokeThickness7200Dpi(strokeThickness);
            }

            set
            {
                if (!value.HasValue || this.isOverlay)
                {
                    return;
                }

                // Writing the value goes through LayerStyle, which may attach a new FeatureStyle
                // to the layer.
                this.LayerStyle.SetStrokeThickness7200Dpi(value.Value);
                this.NotifyOfPropertyChange("StrokeThickness");
            }
        }

        /// <summary>
        /// Gets the <see cref="IFeatureStyle"/> associated with the layer.
        /// </summary>
        private IFeatureStyle LayerStyle
        {
            // Returns null for overlay rows, so every caller has to check isOverlay first. For
            // other layers it creates and attaches an empty FeatureStyle when none exists, which
            // means reading through it can change the layer.
            get
            {
                if (this.isOverlay)
                {
                    return null;
                }

                if (this.LayerViewModel.Style == null)
                {
                    var style = new FeatureStyle();
                    this.LayerViewModel.Style = style;
                    return style;
                }

                return this.LayerViewModel.Style;
            }
        }

        /// <summary>
        /// Called when Name is changed.
        /// </summary>
        /// <param name="oldName"><paramref name="oldName"/>.</param>
        /// <param name="newName"><paramref name="newName"/>.</param>
        protected override void OnNameChanged(string oldName, string newName)
        {
            base.OnNameChanged(oldName, newName);
            // The new name is copied to the layer after the base handling has run, and other views
            // are only told about it when a code manager context is present.
            this.LayerViewModel.Name = newName;
            var codeManagerContext = this.CodeManagerContext;
            if (codeManagerContext == null)
            {
                return;
            }

            codeManagerContext.RaiseLayerNamesChanged();
        }
    }
}

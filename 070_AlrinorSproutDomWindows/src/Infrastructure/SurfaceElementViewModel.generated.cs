/*
 * Holds the bindable state of a surface element for a Windows view. It covers line style,
 * thickness, shading color and stroke color in a by-layer and a selected form, the value sources
 * behind them, a layer list and its selection, and the element's name, description, alignment,
 * surface, boundary, style picker, style and layer. Every property setter follows one pattern: it
 * compares the incoming value with the stored field, returns early when they match, and otherwise
 * stores it and calls the base view model's RaisePropertyChangedEvent with the property's name. Id
 * is read through BoxedObject instead of a field. Equality with another ISurfaceElement is handed
 * to SurfaceElementMetadata.AreEqual.
 */
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using System.Windows.Media;
using System.ComponentModel;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    /// <summary>
    /// The view model for the internal surface elements.
    /// </summary>
    [MetadataType(typeof(global::Alrinor.Sprout.Dom.Infrastructure.SurfaceElementMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCode(@"Alrinor.Sprout.Tools.CodeGen", @"1.0-SNAPSHOT")]
    public abstract class SurfaceElementViewModel : global::Alrinor.Sprout.Model.Windows.SproutDomainViewModel, global::Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement, global::Alrinor.Sprout.Model.Identifyable, global::Alrinor.Sprout.Dom.Features.IStyleable, global::Alrinor.Sprout.Model.IMetadataProvider, global::System.IEquatable<global::Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement>
    {
        // fields
        private int byLayerLineStyle;
        /// <summary>
        /// By-layer colors live beside the selected colors in separate fields, so a view can show
        /// both the layer's value and the user's choice at once.
        /// </summary>
        private global::Alrinor.Sprout.Media.Color byLayerShadingColor;
        private global::Alrinor.Sprout.Media.Color byLayerStrokeColor;
        private int byLayerThickness;
        /// <summary>
        /// Held as a plain List of objects, so the view model places no type rule on what a layer
        /// entry is.
        /// </summary>
        private global::System.Collections.Generic.List<object> layers;
        /// <summary>
        /// The four value-source fields are typed as object and are only stored and announced here;
        /// nothing in this class reads them.
        /// </summary>
        private object lineStyleValueSource;
        /// <summary>
        /// Which object in Layers this refers to is not checked against the list.
        /// </summary>
        private object selectedLayer;
        private int selectedLineStyle;
        private global::Alrinor.Sprout.Media.Color selectedShadingColor;
        private global::Alrinor.Sprout.Media.Color selectedStrokeColor;
        private int selectedThickness;
        private object shadingColorValueSource;
        private object strokeColorValueSource;
        private object thicknessValueSource;
        private string name;
        private string description;
        /// <summary>
        /// Compared by reference in its setter, unlike the string and polygon fields.
        /// </summary>
        private global::Alrinor.Sprout.Dom.Infrastructure.IAlignment locatedBy;
        private string surface;
        private global::Alrinor.Sprout.Geometry.Shapes.Polygon boundary;
        /// <summary>
        /// The style picker, style and layer fields hold interface references whose change checks
        /// all compare identity, never content.
        /// </summary>
        private global::Alrinor.Sprout.Dom.Features.IFeatureStylePicker stylePicker;
        private global::Alrinor.Sprout.Dom.Features.IFeatureStyle style;
        private global::Alrinor.Sprout.Dom.Features.ILayer layer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceElementViewModel"/> class.
        /// </summary>
        protected SurfaceElementViewModel()
        {
        }

        #region Logic for: ByLayerLineStyle

        /// <summary>
        /// Gets the ByLayerLineStyle.
        /// </summary>
        public int ByLayerLineStyle
        {
            get 
            {
                return this.byLayerLineStyle;
            }
            set
            {
                // Returning early on an equal value skips the notification too, so bound views are
                // not told of a change that did not happen; assigning 3 twice raises one event,
                // not two.
                if (this.byLayerLineStyle.Equals(value))
                {
                    return;
                }

                this.byLayerLineStyle = value;
                // The string passed here must match the property name exactly, since listeners
                // match on it; renaming the property without editing the literal silently breaks
                // the binding.
                this.RaisePropertyChangedEvent(@"ByLayerLineStyle");
            }
        }
        #endregion
        #region Logic for: ByLayerShadingColor

        /// <summary>
        /// Gets the ByLayerShadingColor.
        /// </summary>
        public global::Alrinor.Sprout.Media.Color ByLayerShadingColor
        {
            get 
            {
                return this.byLayerShadingColor;
            }
            set
            {
                // Color comparison uses the Color type's own Equals, so what counts as the same
                // color is decided by that type.
                if (this.byLayerShadingColor.Equals(value))
                {
                    return;
                }

                this.byLayerShadingColor = value;
                this.RaisePropertyChangedEvent(@"ByLayerShadingColor");
            }
        }
        #endregion
        #region Logic for: ByLayerStrokeColor

        /// <summary>
        /// Gets the ByLayerStrokeColor.
        /// </summary>
        public global::Alrinor.Sprout.Media.Color ByLayerStrokeColor
        {
            get 
            {
                return this.byLayerStrokeColor;
            }
            set
            {
                if (this.byLayerStrokeColor.Equals(value))
                {
                    return;
                }

                this.byLayerStrokeColor = value;
                this.RaisePropertyChangedEvent(@"ByLayerStrokeColor");
            }
        }
        #endregion
        #region Logic for: ByLayerThickness

        /// <summary>
        /// Gets the ByLayerThickness.
        /// </summary>
        public int ByLayerThickness
        {
            get 
            {
                return this.byLayerThickness;
            }
            set
            {
                // Same early-return rule as the other int properties: only a different thickness
                // stores the value and notifies.
                if (this.byLayerThickness.Equals(value))
                {
                    return;
                }

                this.byLayerThickness = value;
                this.RaisePropertyChangedEvent(@"ByLayerThickness");
            }
        }
        #endregion
        #region Logic for: Id

        /// <summary>
        /// Gets the Id.
        /// </summary>
        public string Id
        {
            get
            {
                // Pattern matching covers the null case: if BoxedObject is null or not an
                // Identifyable, the getter falls through to null; otherwise the wrapped object's
                // Id is cast to string, which throws InvalidCastException if that Id holds a
                // non-string object.
                if (this.BoxedObject is global::Alrinor.Sprout.Model.Identifyable boxedMetadataProvider)
                    return (string)boxedMetadataProvider.Id;
                return null;
            }
            protected set
            {
            }
        }
        #endregion
        #region Logic for: Layers

        /// <summary>
        /// Gets or sets the Layers.
        /// </summary>
        public global::System.Collections.Generic.List<object> Layers
        {
            get
            {
                return this.layers;
            }
            set
            {
                // List does not override Equals, so this is a reference test: assigning a new list
                // with the same items still notifies, while adding to or removing from the current
                // list in place raises nothing here.
                if (object.Equals(value, this.layers))
                {
                    return;
                }

                this.layers = value;
                this.RaisePropertyChangedEvent(@"Layers");
            }
        }
        #endregion
        #region Logic for: LineStyleValueSource

        /// <summary>
        /// Gets or sets the LineStyleValueSource.
        /// </summary>
        public object LineStyleValueSource
        {
            get 
            {
                return this.lineStyleValueSource;
            }
            set
            {
                // object.Equals handles nulls first: two nulls count as equal and return early,
                // one null counts as a change, and otherwise the stored value's Equals decides.
                if (object.Equals(this.lineStyleValueSource, value))
                {
                    return;
                }

                this.lineStyleValueSource = value;
                this.RaisePropertyChangedEvent(@"LineStyleValueSource");
            }
        }
        #endregion
        #region Logic for: SelectedLayer
        /// <summary>
        /// Gets or sets the SelectedLayer.
        /// </summary>
        public object SelectedLayer
        {
            get
            {
                return this.selectedLayer;
            }
            set
            {
                // For an object-typed selection this is the argument's Equals, so an item that
                // overrides equality can match the current selection and leave it unchanged.
                if (object.Equals(value, this.selectedLayer))
                {
                    return;
                }

                // The field is written immediately so the getter and the notifications below
                // already see the new layer.
                this.selectedLayer = value;

                // When IsDeferred is true, the same value is also handed to
                // Execute.DeferOnUIThread, which writes the field again when that deferred action
                // runs.
                if (this.IsDeferred)
                {
                    Execute.DeferOnUIThread(() => this.selectedLayer = value);
                }

                // Besides its own name, this raises notifications for ByLayerThickness,
                // ByLayerShadingColor and ByLayerStrokeColor, so views bound to those by-layer
                // values re-read them after a layer switch even though their fields were not
                // touched here.
                this.RaisePropertyChangedEvent(@"SelectedLayer");
                this.RaisePropertyChangedEvent(@"ByLayerThickness");
                this.RaisePropertyChangedEvent(@"ByLayerShadingColor");
                this.RaisePropertyChangedEvent(@"ByLayerStrokeColor");
            }
        }
        #endregion
        #region Logic for: SelectedLineStyle

        /// <summary>
        /// Gets the SelectedLineStyle.
        /// </summary>
        public int SelectedLineStyle
        {
            get 
            {
                return this.selectedLineStyle;
            }
            set
            {
                if (this.selectedLineStyle.Equals(value))
                {
                    return;
                }

                // The selected values are separate from the by-layer ones; setting one never
                // changes or announces its by-layer counterpart.
                this.selectedLineStyle = value;
                this.RaisePropertyChangedEvent(@"SelectedLineStyle");
            }
        }
        #endregion
        #region Logic for: SelectedShadingColor

        /// <summary>
        /// Gets the SelectedShadingColor.
        /// </summary>
        public global::Alrinor.Sprout.Media.Color SelectedShadingColor
        {
            get 
            {
                return this.selectedShadingColor;
            }
            set
            {
                // Same Color equality rule as the by-layer colors: an equal color stores nothing
                // and raises nothing.
                if (this.selectedShadingColor.Equals(value))
                {
                    return;
                }

                this.selectedShadingColor = value;
                this.RaisePropertyChangedEvent(@"SelectedShadingColor");
            }
        }
        #endregion
        #region Logic for: SelectedStrokeColor

        /// <summary>
        /// Gets the SelectedStrokeColor.
        /// </summary>
        public global::Alrinor.Sprout.Media.Color SelectedStrokeColor
        {
            get 
            {
                return this.selectedStrokeColor;
            }
            set
            {
                if (this.selectedStrokeColor.Equals(value))
                {
                    return;
                }

                this.selectedStrokeColor = value;
                this.RaisePropertyChangedEvent(@"SelectedStrokeColor");
            }
        }
        #endregion
        #region Logic for: SelectedThickness

        /// <summary>
        /// Gets the SelectedThickness.
        /// </summary>
        public int SelectedThickness
        {
            get 
            {
                return this.selectedThickness;
            }
            set
            {
                if (this.selectedThickness.Equals(value))
                {
                    return;
                }

                this.selectedThickness = value;
                this.RaisePropertyChangedEvent(@"SelectedThickness");
            }
        }
        #endregion
        #region Logic for: ShadingColorValueSource

        /// <summary>
        /// Gets or sets the ShadingColorValueSource.
        /// </summary>
        public object ShadingColorValueSource
        {
            get 
            {
                return this.shadingColorValueSource;
            }
            set
            {
                // Each value-source setter notifies only under its own name, and no other property
                // is raised alongside it.
                if (object.Equals(this.shadingColorValueSource, value))
                {
                    return;
                }

                this.shadingColorValueSource = value;
                this.RaisePropertyChangedEvent(@"ShadingColorValueSource");
            }
        }
        #endregion
        #region Logic for: StrokeColorValueSource

        /// <summary>
        /// Gets or sets the StrokeColorValueSource.
        /// </summary>
        public object StrokeColorValueSource
        {
            get 
            {
                return this.strokeColorValueSource;
            }
            set
            {
                if (object.Equals(this.strokeColorValueSource, value))
                {
                    return;
                }

                this.strokeColorValueSource = value;
                this.RaisePropertyChangedEvent(@"StrokeColorValueSource");
            }
        }
        #endregion
        #region Logic for: ThicknessValueSource

        /// <summary>
        /// Gets or sets the ThicknessValueSource.
        /// </summary>
        public object ThicknessValueSource
        {
            get 
            {
                return this.thicknessValueSource;
            }
            set
            {
                if (object.Equals(this.thicknessValueSource, value))
                {
                    return;
                }

                this.thicknessValueSource = value;
                this.RaisePropertyChangedEvent(@"ThicknessValueSource");
            }
        }
        #endregion

		#region Logic for: Name

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name
        {
            get 
            {
                return this.name;
            }
            set
            {
                // For strings, object.Equals compares by content with ordinal rules, so a
                // differently cased name counts as a change.
                if (object.Equals(value, this.name))
                {
                    return;
                }

                this.name = value;
                // This setter alone passes nameof instead of a literal, so the compiler keeps its
                // event name in step with a rename.
                this.RaisePropertyChangedEvent(nameof(this.Name));
            }
        }
        #endregion
        #region Logic for: Description

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        public string Description
        {
            get 
            {
                return this.description;
            }
            set
            {
                if (object.Equals(value, this.description))
                {
                    return;
                }

                this.description = value;
                this.RaisePropertyChangedEvent(@"Description");
            }
        }
        #endregion
        #region Logic for: LocatedBy

        /// <summary>
        /// Gets or sets the LocatedBy.
        /// </summary>
        public global::Alrinor.Sprout.Dom.Infrastructure.IAlignment LocatedBy
        {
            get 
            {
                return this.locatedBy;
            }
            set
            {
                // Reference comparison means a distinct alignment object with identical content
                // still counts as a change and raises the event.
                if (object.ReferenceEquals(value, this.locatedBy))
                {
                    return;
                }

                this.locatedBy = value;
                this.RaisePropertyChangedEvent(@"LocatedBy");
            }
        }
        #endregion
        #region Logic for: Surface

        /// <summary>
        /// Gets or sets the Surface.
        /// </summary>
        public string Surface
        {
            get 
            {
                return this.surface;
            }
            set
            {
                // A null and an empty surface string are not equal, so switching between them
                // notifies.
                if (object.Equals(value, this.surface))
                {
                    return;
                }

                this.surface = value;
                this.RaisePropertyChangedEvent(@"Surface");
            }
        }
        #endregion
        #region Logic for: Boundary

        /// <summary>
        /// Gets or sets the Boundary.
        /// </summary>
        public global::Alrinor.Sprout.Geometry.Shapes.Polygon Boundary
        {
            get 
            {
                return this.boundary;
            }
            set
            {
                // Whether two polygons match is left to Polygon's Equals; a type that does not
                // override it falls back to reference identity.
                if (object.Equals(value, this.boundary))
                {
                    return;
                }

                this.boundary = value;
                this.RaisePropertyChangedEvent(@"Boundary");
            }
        }
        #endregion
        #region Logic for: StylePicker

        /// <summary>
        /// Gets or sets the StylePicker.
        /// </summary>
        public global::Alrinor.Sprout.Dom.Features.IFeatureStylePicker StylePicker
        {
            get
            {
                return this.stylePicker;
            }
            set
            {
                // With an interface-typed operand, == is a reference comparison, so this behaves
                // like the ReferenceEquals checks used for Style and Layer.
                if (value == this.stylePicker)
                {
                    return;
                }

                this.stylePicker = value;
                this.RaisePropertyChangedEvent(@"StylePicker");
            }
        }
        #endregion
        #region Logic for: Style

        /// <summary>
        /// Gets or sets the Style.
        /// </summary>
        public global::Alrinor.Sprout.Dom.Features.IFeatureStyle Style
        {
            get 
            {
                return this.style;
            }
            set
            {
                // A new style object that describes the same look still replaces the stored one
                // and notifies.
                if (object.ReferenceEquals(value, this.style))
                {
                    return;
                }

                this.style = value;
                this.RaisePropertyChangedEvent(@"Style");
            }
        }
        #endregion
        #region Logic for: Layer

        /// <summary>
        /// Gets or sets the Layer.
        /// </summary>
        public global::Alrinor.Sprout.Dom.Features.ILayer Layer
        {
            get 
            {
                return this.layer;
            }
            set
            {
                // Setting Layer does not touch SelectedLayer or the Layers list; the three are
                // stored and announced independently.
                if (object.ReferenceEquals(value, this.layer))
                {
                    return;
                }

                this.layer = value;
                this.RaisePropertyChangedEvent(@"Layer");
            }
        }
        #endregion

        /// <inheritdoc/>
        public bool Equals(global::Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement other)
        {
            // IEquatable is satisfied by delegating to the shared metadata helper, so the rules
            // for comparing surface elements sit in SurfaceElementMetadata rather than in this
            // class.
            return Alrinor.Sprout.Dom.Infrastructure.SurfaceElementMetadata.AreEqual(this, other);
        }
        
    }
}

/*
 * Presents one layer's name and optional stroke color for the CAD settings screen. The public
 * constructor reads both from an ILayer, and UpdateColor later refreshes only the color from the
 * same kind of layer. The HasStrokeColor and StrokeColor setters raise change notifications only
 * when a value actually differs. A shared FromSource entry carries a resource-provided name and no
 * color.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.DocumentContext;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// CAD settings
    /// </summary>
    public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
    {
        public partial class LayerViewModel : PropertyChangedBase
        {
            private Boolean hasStrokeColor;

            private Color strokeColor;

            /// <summary>
            /// A single static instance shared by every user, built through the private
            /// constructor, so HasStrokeColor is false and StrokeColor keeps its default.
            /// </summary>
            public static readonly LayerViewModel FromSource = new LayerViewModel
            {
                Name = Properties.Resources.CADSettings_Layer_FromSource,
            };

            private String name;

            public LayerViewModel(ILayer layer)
            {
                this.Name = layer.Name;

                IFeatureStyle style = layer.Style;
                // A null Style makes color null through the null-conditional, which takes the
                // no-color branch below.
                Color? color = style?.StrokeColor;
                if (color.HasValue) {

                    this.StrokeColor = color.Value;
                    this.HasStrokeColor = true;
                } else {

                    this.HasStrokeColor = false;
                }
            }

            private LayerViewModel() => this.HasStrokeColor = false;

            /// <summary>
            /// Gets a value indicating whether this instance has stroke color.
            /// </summary>
            public Boolean HasStrokeColor {
                get => this.hasStrokeColor;
                private set {

                    // Returning early on an equal value keeps bindings from receiving a change
                    // notification when nothing changed.
                    if (this.hasStrokeColor == value) {
                        return;
                    }

                    this.hasStrokeColor = value;
                    this.NotifyOfPropertyChange(nameof(this.HasStrokeColor));
                }
            }

            /// <summary>
            /// Gets the name.
            /// </summary>
            public String Name {
                get => this.name;
                // Assigned only by constructors and raises no notification, so the name is fixed
                // once the view model exists.
                private set {

                    this.name = value;
                }
            }

            /// <summary>
            /// Gets the color of the stroke.
            /// </summary>
            public Color StrokeColor {
                get => this.strokeColor;
                private set {

                    if (this.strokeColor == value) {

                        return;
                    }

                    this.strokeColor = value;
                    this.NotifyOfPropertyChange(nameof(this.StrokeColor));
                }
            }

            /// <summary>
            /// Update the color when the color of the layer is changed.
            /// </summary>
            public void UpdateColor(ILayer layer)
            {
                IFeatureStyle style = layer.Style;
                Color? color;
                if (style != null) {

                    color = style.StrokeColor;
                } else {
                    color = null;
                }

                if (color.HasValue) {
                    // The color is assigned before the flag, so a listener reacting to
                    // HasStrokeColor turning true already reads the new StrokeColor.
                    this.StrokeColor = color.Value;
                    this.HasStrokeColor = true;
                    return;
                }

                // StrokeColor is left at its last value. For example, a layer that was red and
                // then loses its style keeps red here with HasStrokeColor false, so callers should
                // check the flag first.
                this.HasStrokeColor = false;
            }
        }
    }
}

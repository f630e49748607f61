using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    /// <summary>
    /// Each style setting exists in three forms: ByCode, ByLayer and Selected; the *ValueSource
    /// objects choose which one a view preselects.
    /// </summary>
    public interface IFeatureViewModel : IFeature, ICodeContainer
    {
        /// <summary>
        /// Style values taken from the feature's code, kept so they can be restored if the user
        /// switches back to code styling.
        /// </summary>
        Color ByCodeShadingColor { get; set; }
        Color ByCodeStrokeColor { get; set; }
        int ByCodeThickness { get; set; }
        /// <summary>
        /// Line style is held both as a number and as a name, and the two must stay paired.
        /// </summary>
        int ByCodeLineStyle { get; set; }
        string ByCodeLineStyleName { get; set; }

        /// <summary>
        /// Style values taken from the assigned layer, the other choice next to the code styles.
        /// </summary>
        Color ByLayerShadingColor { get; set; }
        Color ByLayerStrokeColor { get; set; }
        int ByLayerThickness { get; set; }
        int ByLayerLineStyle { get; set; }
        string ByLayerLineStyleName { get; set; }

        /// <summary>
        /// Image and point currently picked in the view, separate from the full Images list.
        /// </summary>
        IImage CurrentImage { get; set; }

        object CurrentPoint { get; set; }

        /// <summary>
        /// CodeInfo can be unset while a code is still present, which is why HasCode and
        /// HasCodeInfo are separate.
        /// </summary>
        CodeInfo CodeInfo { get; set; }

        /// <summary>
        /// Determines if a feature has a code.
        /// </summary>
        bool HasCode { get; }

        /// <summary>
        /// Determines if a feature has code info.
        /// </summary>
        bool HasCodeInfo { get; }

        /// <summary>
        /// Determines if a feature has images.
        /// </summary>
        bool HasImages { get; }

        /// <summary>
        /// Returns the feature's images.
        /// </summary>
        IList<IImage> Images { get; set; }

        /// <summary>
        /// Defines a list of available layers in which a geometry can be assigned to.
        /// </summary>
        /// <value>
        /// The layers.
        /// </value>
        BindableCollection<object> Layers { get; }

        /// <summary>
        /// Returns the minimum number of points a feature has to provide. 
        /// </summary>
        /// <returns>
        /// The minimum number of points.
        /// </returns>
        int MinNumberOfPoints { get; }

        /// <summary>
        /// Represents the default value in code selection combo. 
        /// </summary>
        /// <value>
        /// The 'no code' object.
        /// </value>
        object NoCodeObject { get; set; }

        /// <summary>
        /// Returns the number of points a feature has.
        /// </summary>
        int NumberOfPoints { get; }

        /// <summary>
        /// Defines the preselected value for a layer selection.
        /// </summary>
        /// <value>
        /// The style string to layer.
        /// </value>
        object SelectedLayer { get; set; }

        /// <summary>
        /// Returns the selected shading color.
        /// </summary>
        Color SelectedShadingColor { get; set; }

        /// <summary>
        /// Returns the selected stroke color.
        /// </summary>
        Color SelectedStrokeColor { get; set; }

        /// <summary>
        /// Returns the selected stroke thickness.
        /// </summary>
        int SelectedThickness { get; set; }

        /// <summary>
        /// Returns the selected Linestyle .
        /// </summary>
        int SelectedLineStyle { get; set; }

        /// <summary>
        /// Returns the selected LinestyleName .
        /// </summary>
        string SelectedLineStyleName { get; set; }

        /// <summary>
        /// Defines the preselected value for a shading color selection.
        /// </summary>
        object ShadingColorValueSource { get; set; }

        /// <summary>
        /// Defines the aspect of a list item which is rendered.
        /// </summary>
        string ShapeTypeName { get; }

        /// <summary>
        /// Defines the preselected value for a stroke color selection.
        /// </summary>
        object StrokeColorValueSource { get; set; }

        /// <summary>
        /// Represents the object to access the selected thickness.
        /// </summary>
        /// <value>
        /// The thickness value source.
        /// </value>
        object ThicknessValueSource { get; set; }

        /// <summary>
        /// Represents the object to access the selected linestyle .
        /// </summary>
        /// <value>
        /// The linestyle value source.
        /// </value>
        object LineStyleValueSource { get; set; }

        /// <summary>
        /// Refreshes the display style.
        /// </summary>
        void RefreshStyle();
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

namespace Alrinor.Sprout.Windows.Components.Flyouts
{
    /// <summary>
    /// Transformation template selector for the Flyout  selection grid view <see cref="ITransformation"/>.
    /// </summary>
    public class TransformationTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _affine2DTemplate;
        private DataTemplate _affineCollocation3DTemplate;
        private DataTemplate _approx1DTemplate;
        private DataTemplate _helmert2DTemplate;
        private DataTemplate _helmert3DTemplate;
        private DataTemplate _hybrid3DTemplate;
        private DataTemplate _onestepTemplate;
        private DataTemplate _twostepTemplate;

        /// <summary>
        /// Gets or sets the Affine2D Dtemplate.
        /// </summary>
        /// <value>The Affine2D Dtemplate.</value>
        public DataTemplate Affine2DTemplate
        {
            get { return _affine2DTemplate; }
            set { _affine2DTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the AffineCollocation 3 D template.
        /// </summary>
        /// <value>The AffineCollocation 3 D template.</value>
        public DataTemplate AffineCollocation3DTemplate
        {
            get { return _affineCollocation3DTemplate; }
            set { _affineCollocation3DTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Approx1D template.
        /// </summary>
        /// <value>The Approx1D template.</value>
        public DataTemplate Approx1DTemplate
        {
            get { return _approx1DTemplate; }
            set { _approx1DTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Helmert2D template.
        /// </summary>
        /// <value>The Helmert2D template.</value>
        public DataTemplate Helmert2DTemplate
        {
            get { return _helmert2DTemplate; }
            set { _helmert2DTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Helmert3D template.
        /// </summary>
        /// <value>
        /// The Helmert3D template.
        /// </value>
        public DataTemplate Helmert3DTemplate
        {
            get { return _helmert3DTemplate; }
            set { _helmert3DTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Hybrid 3 D template.
        /// </summary>
        /// <value>The Hybrid 3 D template.</value>
        public DataTemplate Hybrid3DTemplate
        {
            get { return _hybrid3DTemplate; }
            set { _hybrid3DTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Onestep template.
        /// </summary>
        /// <value>The Onestep template.</value>
        public DataTemplate OnestepTemplate
        {
            get { return _onestepTemplate; }
            set { _onestepTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Twostep template.
        /// </summary>
        /// <value>The Twostep template.</value>
        public DataTemplate TwostepTemplate
        {
            get { return _twostepTemplate; }
            set { _twostepTemplate = value; }
        }


        /// <summary>
        /// Selects the template.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="container">The container.</param>
        /// <returns>
        /// The Sprout SelectableItemTemplate;
        /// </returns>
        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            var transformation = item as ITransformation;
            if (transformation != null)
            {
                // The parameter object, not the transformation itself, decides the template, so
                // two transformations of the same kind share one template.
                var param = transformation.TransformationParam as ITransformationParam;
                // A transformation without parameters, or with a parameter object that is not an
                // ITransformationParam, gets no template.
                if (param != null)
                {
                    // The first matching interface wins. If one parameter object implements more
                    // than one of these interfaces, moving a check changes which template it gets.
                    // Put a more specific interface above any interface it derives from.
                    if (param is IAffine2D)
                    {
                        // A template property that was never set in XAML is null, so the item then
                        // gets no template, just as an unmatched kind does.
                        return Affine2DTemplate;
                    }
                    if (param is IAffineCollocation3D)
                    {
                        return AffineCollocation3DTemplate;
                    }
                    if (param is IApprox1D)
                    {
                        return Approx1DTemplate;
                    }
                    if (param is IHelmert2D)
                    {
                        return Helmert2DTemplate;
                    }
                    if (param is IHelmert3D)
                    {
                        return Helmert3DTemplate;
                    }
                    if (param is IHybrid3D)
                    {
                        return Hybrid3DTemplate;
                    }
                    if (param is IOnestep)
                    {
                        return OnestepTemplate;
                    }
                    if (param is ITwostep)
                    {
                        return TwostepTemplate;
                    }
                    // The parameter kind matches none of the checks above, so a new parameter
                    // interface shows with WPF's default presentation until a check and a template
                    // property are added for it.
                    return null;
                }
                return null;
            }

            // Items that are not transformations, and null items, get no template.
            return null;
        }
    }
}

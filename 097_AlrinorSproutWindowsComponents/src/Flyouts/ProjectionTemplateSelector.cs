using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Windows.Components.Flyouts
{
    /// <summary>
    /// Projection template selector for the Flyout  selection grid view <see cref="IProjection"/>.
    /// </summary>
    public class ProjectionTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _mercatorTemplate;
        private DataTemplate _transverseMercatorTemplate;
        private DataTemplate _obliqueMercatorTemplate;
        private DataTemplate _utmTemplate;
        private DataTemplate _cassiniSoldnerTemplate;
        private DataTemplate _lambertTemplate;
        private DataTemplate _lambert2Template;
        private DataTemplate _polarStereographicTemplate;
        private DataTemplate _doubleStereographicTemplate;
        private DataTemplate _rectifiedSkewedOrthometricTemplate;
        private DataTemplate _transverseMercatorSrsTemplate;

        /// <summary>
        /// Gets or sets the Mercator template.
        /// </summary>
        /// <value>The Mercator template.</value>
        public DataTemplate MercatorTemplate
        {
            get { return _mercatorTemplate; }
            set { _mercatorTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Transverse Mercator template.
        /// </summary>
        /// <value>The Transverse Mercator template.</value>
        public DataTemplate TransverseMercatorTemplate
        {
            get { return _transverseMercatorTemplate; }
            set { _transverseMercatorTemplate = value; }
        }
        /// <summary>
        /// Gets or sets the Oblique Mercator template.
        /// </summary>
        /// <value>The Oblique Mercator template.</value>
        public DataTemplate ObliqueMercatorTemplate
        {
            get { return _obliqueMercatorTemplate; }
            set { _obliqueMercatorTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the UTM template.
        /// </summary>
        /// <value>The UTM template.</value>
        public DataTemplate UtmTemplate
        {
            get { return _utmTemplate; }
            set { _utmTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Cassini-Soldner template.
        /// </summary>
        /// <value>The Cassini-Soldner template.</value>
        public DataTemplate CassiniSoldnerTemplate
        {
            get { return _cassiniSoldnerTemplate; }
            set { _cassiniSoldnerTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Lambert template.
        /// </summary>
        /// <value>The Lambert template.</value>
        public DataTemplate LambertTemplate
        {
            get { return _lambertTemplate; }
            set { _lambertTemplate = value; }
        }
        /// <summary>
        /// Gets or sets the Lambert2 template.
        /// </summary>
        /// <value>The Lambert2 template.</value>
        public DataTemplate Lambert2Template
        {
            get { return _lambert2Template; }
            set { _lambert2Template = value; }
        }

        /// <summary>
        /// Gets or sets the Polar Stereographic template.
        /// </summary>
        /// <value>The Polar Stereographic template.</value>
        public DataTemplate PolarStereographicTemplate
        {
            get { return _polarStereographicTemplate; }
            set { _polarStereographicTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Double Stereographic template.
        /// </summary>
        /// <value>
        /// The Double Stereographic template.
        /// </value>
        public DataTemplate DoubleStereographicTemplate
        {
            get { return _doubleStereographicTemplate; }
            set { _doubleStereographicTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Rectified Skewed Orthometric template.
        /// </summary>
        /// <value>
        /// The Rectified Skewed Orthometric template.
        /// </value>
        public DataTemplate RectifiedSkewedOrthometricTemplate
        {
            get { return _rectifiedSkewedOrthometricTemplate; }
            set { _rectifiedSkewedOrthometricTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the Transverse Mercator SRS template.
        /// </summary>
        /// <value>The Transverse Mercator SRS template.</value>
        public DataTemplate TransverseMercatorSrsTemplate
        {
            get { return _transverseMercatorSrsTemplate; }
            set { _transverseMercatorSrsTemplate = value; }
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
            var projection = item as IProjection;
            if (projection != null)
            {
                // The parameter object, not the projection itself, decides the template. A
                // projection whose parameter is missing, or is not an IProjectionParam, gets no
                // template.
                var param = projection.ProjectionParam as IProjectionParam;
                if (param != null)
                {
                    // The first matching interface wins, so the order of these checks matters when
                    // one parameter object implements more than one interface. A more specific
                    // interface must come before any interface it derives from, or the broader
                    // check catches it first. This applies, for example, if IUtm derives from
                    // ITransverseMercator, or ITransverseMercatorSRS or ILambert2 from their
                    // look-alike bases.
                    if (param is IMercator)
                    {
                        // A template property left unset in XAML is null, so a matched kind with
                        // no template assigned gets no template, the same as an unknown kind.
                        return MercatorTemplate;
                    }
                    // Only an ITransverseMercator that is not an IMercator reaches this check.
                    if (param is ITransverseMercator)
                    {
                        return TransverseMercatorTemplate;
                    }
                    if (param is IObliqueMercator)
                    {
                        return ObliqueMercatorTemplate;
                    }
                    // UTM parameters are checked only after the transverse and oblique Mercator
                    // kinds, so a UTM parameter that also implements either of those gets that
                    // template instead.
                    if (param is IUtm)
                    {
                        return UtmTemplate;
                    }
                    if (param is ICassiniSoldner)
                    {
                        return CassiniSoldnerTemplate;
                    }
                    if (param is ILambert)
                    {
                        return LambertTemplate;
                    }
                    // Lambert2 parameters that also implement ILambert are caught by the check
                    // above and never reach this one.
                    if (param is ILambert2)
                    {
                        return Lambert2Template;
                    }
                    if (param is IPolarStereographic)
                    {
                        return PolarStereographicTemplate;
                    }
                    if (param is IDoubleStereographic)
                    {
                        return DoubleStereographicTemplate;
                    }
                    if (param is IRectifiedSkewedOrthometric)
                    {
                        return RectifiedSkewedOrthometricTemplate;
                    }
                    // This is the last check, so a parameter that also implements any earlier
                    // interface, such as ITransverseMercator, never gets this template.
                    if (param is ITransverseMercatorSRS)
                    {
                        return TransverseMercatorSrsTemplate;
                    }
                    // The parameter kind matches none of the checks above, so a new projection
                    // parameter interface shows with WPF's default presentation until a check and
                    // a template property are added for it.
                    return null;
                }

                return null;
            }

            // Items that are not projections, and null items, get no template.
            return null;
        }
    }
}

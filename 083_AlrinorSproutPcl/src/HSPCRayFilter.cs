using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Pcl
{
    /// <summary>
    /// Point cloud ray filter base for selective loading of HSPC tree nodes
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "*:*", Justification = "Reviewed.")]
    public class HSPCRayFilter : HSPCGeometricFilter
    {
        /// <summary>
        /// The ray
        /// </summary>
        private Ray3 ray;

        /// <summary>
        /// The radius in [m]
        /// </summary>
        private double radius;

        /// <summary>
        /// Gets or sets the ray.
        /// </summary>
        /// <value>
        /// The ray.
        /// </value>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        public Ray3 Ray
        {
            // The ray is stored as given, and no check is made here.
            get { return this.ray; }
            set { ray = value; }
        }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        /// <value>
        /// The radius in [m]
        /// </value>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        public double Radius
        {
            // The radius is in meters and accepts any value, including zero or negative, with no
            // check here.
            get { return this.radius; }
            set { this.radius = value; }
        }
    }
}

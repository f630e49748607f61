using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Pcl
{
    /// <summary>
    /// Point cloud sub sampling filter base for selective loading of HSPC tree nodes
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced), SuppressMessage("StyleCop.CSharp.DocumentationRules", "*:*", Justification = "Reviewed.")]
    public class HSPCGeometricFilter
    {
        /// <summary>
        /// The clipping planes
        /// </summary>
        private List<Plane3> clipPlanes;

        /// <summary>
        /// The invert flag
        /// </summary>
        private bool invert;

        /// <summary>
        /// Gets or sets a list of clipping planes.
        /// </summary>
        /// <value>
        /// The clipping planes.
        /// </value>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        public List<Plane3> ClipPlanes
        {
            // The list is stored and returned by reference, with no copy, and it may be null.
            get { return this.clipPlanes; }
            set { this.clipPlanes = value; }
        }

        /// <summary>
        /// Gets or sets boolean value for inverting crop volume
        /// </summary>
        /// <value>
        /// The result of the query.
        /// </value>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        public bool Invert
        {
            // The flag marshals as a one-byte bool for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.invert; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.invert = value; }
        }
    }
}

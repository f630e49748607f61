/*
 * Tracks the shapes already handled in one transformation pass: the constructor creates an empty
 * IdentitySet, Add puts a shape into it and passes on the set's result, and TransformedShapes
 * exposes that same set.
 */
#region Using Directives

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility.Collections;

#endregion

namespace Alrinor.Sprout.Geometry
{
    public sealed class TransformationContext
    {
        #region Fields
        private readonly IdentitySet<IShape> transformedShapes;
        #endregion
        #region Properties
        public IdentitySet<IShape> TransformedShapes
        {
            get { return transformedShapes; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns the set's own Add result, which callers can test to skip a shape met again in
        /// the same pass.
        /// </summary>
        public bool Add(IShape shape)
        {
            return this.transformedShapes.Add(shape);
        }
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationContext"/> class.
        /// </summary>
        public TransformationContext()
        {
            this.transformedShapes = new IdentitySet<IShape>();
        }
        #endregion
    }
}

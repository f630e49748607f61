/*
 * Holds a surface reference and its features for a surface boundary change, with the document
 * context kept by the base class.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class ModifySurfaceBoundariesParameters : BaseCommandParameters
    {
        #region Constructors and Destructor

        public ModifySurfaceBoundariesParameters(IDocumentContext documentContext, IObjectReference surfaceReference)
            : this(documentContext, surfaceReference, null)
        {
        }

        public ModifySurfaceBoundariesParameters(IDocumentContext documentContext, IObjectReference surfaceReference, List<IFeature> features)
            : base(documentContext)
        {
            SurfaceReference = surfaceReference;
            // A null argument, including the one passed by the two-argument constructor, becomes
            // an empty list, so Features is never null.
            Features = features ?? new List<IFeature>();
        }

        #endregion

        #region Public Properties

        public List<IFeature> Features { get; }

        public IObjectReference SurfaceReference { get; }

        #endregion
    }
}

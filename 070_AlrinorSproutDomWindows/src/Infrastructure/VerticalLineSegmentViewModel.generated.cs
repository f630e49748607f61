using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Infrastructure;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    /// <summary>
    /// A view model representing <see cref="VerticalLineSegment"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalLineSegmentMetadata))] 
    public class VerticalLineSegmentViewModel : VerticalCurveSegmentViewModel, global::Alrinor.Sprout.Dom.Infrastructure.IVerticalLineSegment, global::System.IEquatable<Alrinor.Sprout.Dom.Infrastructure.IVerticalLineSegment>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalLineSegmentViewModel"/> class.
        /// </summary>
        public VerticalLineSegmentViewModel(Alrinor.Sprout.Dom.Infrastructure.VerticalLineSegment boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalLineSegmentViewModel"/> class that is not bound to an underlying boxed object.
        /// </summary>
        protected VerticalLineSegmentViewModel()
        {
        }
        #endregion

        #region IEquatable<IVerticalLineSegment> Implementation

        /// <summary>
        /// Compares two view models to determine if they are equivalent.
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Infrastructure.IVerticalLineSegment other)
        {
            return VerticalLineSegmentMetadata.AreEqual(this, other);
        }

        #endregion
    }
}

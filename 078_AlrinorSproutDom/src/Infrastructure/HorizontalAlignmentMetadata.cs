using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Contracts = Alrinor.Sprout.Dom.Infrastructure;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// <code>HorizontalAlignmentMetadata</code> class definition.
    /// <para>
    /// <see cref="Alrinor.Sprout.Dom.Contracts.IHorizontalAlignment"/>'s
    /// metadata.
    /// </para>
    /// </summary>
    ///
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class HorizontalAlignmentMetadata : MetadataObject
    {
        #region Static fields & things

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<Contracts.IHorizontalAlignment> EqualsBuilder;

        static HorizontalAlignmentMetadata()
        {
            properties =
                new Lazy<IDictionary<string, IPropertyMetadata>>
                    (CreateProperties);

            EqualsBuilder = new EqualsBuilder<Contracts.IHorizontalAlignment>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.DateTime)
                .Include(x => x.State)
                .Include(x => x.Transform)
                .Include(x => x.Segments)
                .Compile();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets a collection of property metadata for this
        /// <see cref="MetadataObject"/> instance.
        /// </summary>
        ///
        /// <value>
        /// The <see cref="IPropertyMetadata"/> collection.
        /// </value>
        public override IDictionary<string, IPropertyMetadata>
            Properties => properties.Value;

        /// <summary>
        /// Gets the type of the DOM object in Data Model.
        /// </summary>
        ///
        /// <value>
        /// A <see cref="Type"/> representing the DOM type.
        /// </value>
        public override Type DomType => typeof(HorizontalAlignment);

        /// <summary>
        /// Gets the interface type of the <see cref="Contracts.IHorizontalAlignment"/> instance.
        /// </summary>
        ///
        /// <value>
        /// A <see cref="Type"/> representing the interface type.
        /// </value>
        public override Type InterfaceType => typeof(Contracts.IHorizontalAlignment);

        #endregion

        #region Public methods

        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        ///
        /// <param name="a">
        /// The first object to compare.
        /// </param>
        ///
        /// <param name="b">
        /// The second object to compare.
        /// </param>
        ///
        /// <returns>
        /// <code>true</code> if the specified instances are equal.
        /// <code>false</code> otherwise.
        /// </returns>
        ///
        public static bool AreEqual(Contracts.IHorizontalAlignment a, Contracts.IHorizontalAlignment b)
            => EqualsBuilder.AreInterfaceEqual(a, b);

        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        ///
        /// <param name="a">
        /// The first object to compare.
        /// </param>
        ///
        /// <param name="b">
        /// The second object to compare.
        /// </param>
        ///
        /// <returns>
        /// <code>true</code> if the specified instances are equal.
        /// <code>false</code> otherwise.
        /// </returns>
        ///
        public override bool AreInterfaceEqual(object a, object b)
            => AreEqual(a as Contracts.IHorizontalAlignment, b as Contracts.IHorizontalAlignment);

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>();

            result.Add(nameof(Contracts.IHorizontalAlignment.Name), new PropertyMetadata<Contracts.IHorizontalAlignment, String>(nameof(Contracts.IHorizontalAlignment.Name), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false));
            result.Add(nameof(Contracts.IHorizontalAlignment.Description), new PropertyMetadata<Contracts.IHorizontalAlignment, String>(nameof(Contracts.IHorizontalAlignment.Description), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false));
            result.Add(nameof(Contracts.IHorizontalAlignment.DateTime), new PropertyMetadata<Contracts.IHorizontalAlignment, DateTime>(nameof(Contracts.IHorizontalAlignment.DateTime), new Alrinor.Sprout.Model.Measures.DateTime(Sprout.Model.Measures.DateTimeFormat.dateAndTime), Alrinor.Sprout.Model.Constraints.CheckedConstraints<DateTime>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<DateTime>.Empty, false));
            result.Add(nameof(Contracts.IHorizontalAlignment.State), new PropertyMetadata<Contracts.IHorizontalAlignment, Contracts.AlignmentState>(nameof(Contracts.IHorizontalAlignment.State), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Contracts.AlignmentState>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Contracts.AlignmentState>.Empty, false));
            result.Add(nameof(Contracts.IHorizontalAlignment.Shape), new PropertyMetadata<Contracts.IHorizontalAlignment, ICurve>(nameof(Contracts.IHorizontalAlignment.Shape), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<ICurve>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ICurve>.Empty, false));
            result.Add(nameof(Contracts.IHorizontalAlignment.Transform), new PropertyMetadata<Contracts.IHorizontalAlignment, Matrix4D>(nameof(Contracts.IHorizontalAlignment.Transform), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Matrix4D>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Matrix4D>.Empty, false));
            result.Add(nameof(Contracts.IHorizontalAlignment.Segments), new PropertyMetadata<Contracts.IHorizontalAlignment, List<Contracts.IHorizontalAlignmentSegment>>(nameof(Contracts.IHorizontalAlignment.Segments), null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<List<Contracts.IHorizontalAlignmentSegment>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<List<Contracts.IHorizontalAlignmentSegment>>.Empty, false));

            return result;
        }

        #endregion
    }
}

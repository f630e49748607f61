namespace Alrinor.Sprout.Dom.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model.Constraints;

    using Alrinor.Sprout.Geometry;
    using Measures = Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Media;

    /// <summary>
    /// A class for generic ChipWindow metadata implementation.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ChipWindowMetadata : MetadataObject
    {
        #region Meta data handling
        /// <summary>
        /// Lazily initialized dictionary of property metadata.
        /// </summary>
        private static System.Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties =
            new System.Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Dictionary of declared properties.
        /// </summary>
        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Type of the DomType.
        /// </summary>
        public override System.Type DomType
        {
            get { return typeof(ChipWindow); }
        }

        /// <summary>
        /// Type of the DOM class interface.
        /// </summary>
        public override System.Type InterfaceType
        {
            get { return typeof(IChipWindow); }
        }
        #endregion Meta data handling

        #region Comparers
        private static EqualsBuilder<IChipWindow> EqualsBuilder =
            new EqualsBuilder<IChipWindow>()
                .Include(b => b.Position)
                .Include(b => b.Width)
                .Include(b => b.Height)
                .Compile();

        #endregion Comparers

        #region Equals and related helper
        /// <summary>
        /// Indicates whether two ChipWindow are the same. This gets called by <see cref="ChipWindow.Equals(IChipWindow)"/>.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public static bool AreEqual(IChipWindow a, IChipWindow b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Indicates whether two ChipWindow are the same. This uses <see cref="ChipWindowMetadata.AreEqual(IChipWindow,IChipWindow)"/>.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            IChipWindow aObj = a as IChipWindow;
            IChipWindow bObj = b as IChipWindow;
            return ChipWindowMetadata.AreEqual(aObj, bObj);
        }
        #endregion Equals and related helper

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "Position", new PropertyMetadata<IChipWindow, Vector2D>("Position", null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false) },
                { "Width", new PropertyMetadata<IChipWindow, double>("Width", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Height", new PropertyMetadata<IChipWindow, double>("Height", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            };
        }
    }
}

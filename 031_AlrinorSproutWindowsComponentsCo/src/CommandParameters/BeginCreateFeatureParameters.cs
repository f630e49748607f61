using System;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Parameters for the command to create a feature.
    /// </summary>
    public sealed class BeginCreateFeatureParameters
    {
        #region Static Fields

        /// <summary>
        /// Must stay above con, since static fields initialize in textual order and con reads this
        /// Lazy.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Continue has no start item and no existing feature, and ForceNew is false.
        /// </summary>
        private static readonly BeginCreateFeatureParameters ContinueField = new BeginCreateFeatureParameters(false);

        private static readonly object con = ConverterField.Value;

        /// <summary>
        /// New has no start item and no existing feature, and ForceNew is true.
        /// </summary>
        private static readonly BeginCreateFeatureParameters NewField = new BeginCreateFeatureParameters(true);

        #endregion

        #region Fields

        private readonly ObjectProvider<FeatureEntity> existingFeature;

        private readonly bool forceNew;

        private readonly IObjectReference startItem;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BeginCreateFeatureParameters"/> class.
        /// </summary>
        /// <param name="startItem">The start item.</param>
        public BeginCreateFeatureParameters(IObjectReference startItem)
            : this(startItem, null)
        {
            // Runs after the chained constructor, so only the start-item-only form sets ForceNew;
            // the two-argument form always leaves it false, even when existingFeature is null.
            this.forceNew = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeginCreateFeatureParameters"/> class.
        /// </summary>
        /// <param name="startItem">The start item.</param>
        /// <param name="existingFeature">The existing feature.</param>
        public BeginCreateFeatureParameters(IObjectReference startItem, ObjectProvider<FeatureEntity> existingFeature)
        {
            this.startItem = startItem;
            this.existingFeature = existingFeature;
        }

        /// <summary>
        /// Used only by the New and Continue instances, which carry just the flag.
        /// </summary>
        private BeginCreateFeatureParameters(bool forceNew)
        {
            this.forceNew = forceNew;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the continue. It starts the command without the new item flag.
        /// </summary>
        public static BeginCreateFeatureParameters Continue
        {
            get
            {
                return BeginCreateFeatureParameters.ContinueField;
            }
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        ///
        /// <value>
        /// The converter.
        /// </value>
        public static object Converter
        {
            get
            {
                return BeginCreateFeatureParameters.con;
            }
        }

        /// <summary>
        /// Gets the new.
        /// </summary>
        public static BeginCreateFeatureParameters New
        {
            get
            {
                return BeginCreateFeatureParameters.NewField;
            }
        }

        /// <summary>
        /// Gets the existing feature.
        /// </summary>
        public ObjectProvider<FeatureEntity> ExistingFeature
        {
            get
            {
                return this.existingFeature;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [force new].
        /// </summary>
        public bool ForceNew
        {
            get
            {
                return this.forceNew;
            }
        }

        /// <summary>
        /// Gets the start item.
        /// </summary>
        public IObjectReference StartItem
        {
            get
            {
                return this.startItem;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The number of bound values picks the form. One value builds the ForceNew form, two build
        /// the form that continues an existing feature, and zero or more than two give null.
        /// </summary>
        private static object Convert(object[] values)
        {
            if (values.Length == 0)
            {
                return null;
            }
            else if (values.Length == 1)
            {
                // A value that is not an IObjectReference becomes a null start item; nothing
                // throws here.
                return new BeginCreateFeatureParameters(values[0] as IObjectReference);
            }
            else if (values.Length == 2)
            {
                IObjectReference reference = values[0] as IObjectReference;
                // A mismatched second value gives a null feature. ForceNew stays false, unlike the
                // one-value form.
                ObjectProvider<FeatureEntity> feature = values[1] as ObjectProvider<FeatureEntity>;

                return new BeginCreateFeatureParameters(reference, feature);
            }

            return null;
        }

        #endregion
    }
}

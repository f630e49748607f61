namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class holding parameters that are used to execute commands to apply a calibrated
    /// GNSS antenna to a <c>GPS antenna reference</c>.
    /// </summary>
    public sealed class GNSSAntennaCalibrationParameters : GenericCommandParameters
    {
        #region FIELDS

        /// <summary>
        /// The converter is built once on first access of Converter and shared by every binding
        /// that uses it.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(
            () => new GenericOneWayConverter(Convert));

        private string agency;
        private AntennaCorrectionKind antennaCorrectionKind;
        private IEnumerable<ObjectProvider<Entity>> objectProviders;
        private IEnumerable<IObjectReference> objectReferences;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaCalibrationParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="objectReferences">The object references.</param>
        /// <param name="agency">The agency.</param>
        /// <param name="antennaCorrectionKind">Kind of the antenna correction.</param>
        public GNSSAntennaCalibrationParameters(IDocumentContext documentContext, IEnumerable<IObjectReference> objectReferences, string agency, AntennaCorrectionKind antennaCorrectionKind)
            : base(documentContext)
        {
            // Only references whose root and leaf types are both Entity types are kept; a null
            // input stays null rather than becoming empty.
            ObjectReferences = objectReferences != null ? objectReferences.Where(
                objectReference => typeof(Entity).IsAssignableFrom(objectReference.RootType)
                                   && typeof(Entity).IsAssignableFrom(objectReference.LeafType)) : null;

            // Agency is stored as given, so a direct constructor call may leave it null; only the
            // converter replaces null with an empty string.
            Agency = agency;
            AntennaCorrectionKind = antennaCorrectionKind;
            
        }
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        /// <summary>
        /// Gets or sets the agency that provides the calibration.
        /// </summary>
        /// <value>The agency.</value>
        public string Agency
        {
            get
            {
                return agency;
            }

            set
            {
                agency = value;
            }
        }

        /// <summary>
        /// Gets or sets the kind of the antenna correction.
        /// </summary>
        /// <value>The kind of the antenna correction.</value>
        public AntennaCorrectionKind AntennaCorrectionKind
        {
            get
            {
                return antennaCorrectionKind;
            }

            set
            {
                antennaCorrectionKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the object providers required for the command.
        /// </summary>
        /// <value>The object provider.</value>
        public IEnumerable<ObjectProvider<Entity>> ObjectProviders
        {
            get
            {
                return objectProviders;
            }

            // ObjectProviders is never set by the constructor or converter and stays null until
            // assigned.
            set
            {
                objectProviders = value;
            }
        }

        /// <summary>
        /// Gets or sets the object references required for the command.
        /// </summary>
        /// <value>The object references.</value>
        public IEnumerable<IObjectReference> ObjectReferences
        {
            get
            {
                return objectReferences;
            }

            set
            {
                objectReferences = value;
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Expects exactly four values: document context, object references, agency and correction
        /// kind, in that order.
        /// </summary>
        private static object Convert(object[] values)
        {
            IDocumentContext documentContext = null;
            IEnumerable<IObjectReference> objectReferences = null;
            string agency = null;
            AntennaCorrectionKind correctionKind;
            if (values.Length == 4)
            {
                documentContext = values[0] as IDocumentContext;
                objectReferences = values[1] as IEnumerable<IObjectReference>;
                // A missing or non-string agency becomes an empty string instead of null.
                agency = values[2] as string ?? string.Empty;
                // A missing or wrongly typed correction kind falls back to the enum's default
                // value instead of failing the conversion.
                correctionKind = values[3] is AntennaCorrectionKind ? (AntennaCorrectionKind)values[3] : default(AntennaCorrectionKind);
                // Only the document context and references are required; agency and kind always
                // have fallback values.
                return documentContext != null && objectReferences != null ? new GNSSAntennaCalibrationParameters(documentContext, objectReferences, agency, correctionKind) : (object)null;
            }
            else
            {
                return null;
            } 
        }

        #endregion
    }
}

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;

    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System.CodeDom.Compiler;

    /// <summary>
    ///   MVVM wrapper for the domain object <see cref="QzssAlmanac"/>.
    /// <para>
    ///    Source file:  Dom/Gnss/QzssAlmanac.cs
    /// </para>
    ///
    ///  <para>
    ///   Namespace: <see cref="Gnss" />
    /// </para>
    ///
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(QzssAlmanacMetadata))]
    public class QzssAlmanacViewModel : GNSSAlmanacViewModel, IQzssAlmanac
    {
        #region Fields

        private byte healthP25;
        private double n;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// CC Constructor
        /// </summary>
        /// <param name="boxedObject">Wrapped <see cref="IQzssAlmanac"/>for this view model.</param>
        /// <exception cref="ArgumentNullException">Exception is thrown when argument is null.</exception>
        public QzssAlmanacViewModel(QzssAlmanac boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Empty constructor which is needed for code generation.
        /// It allows the creation of view model instances without having a boxed domain object.
        /// In such cases the property BoxedObject needs to be set manually.
        /// </summary>
        protected QzssAlmanacViewModel() : base()
        {
            n = double.NaN;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the HealthP25 of the MVVM wrapper for <see cref="QzssAlmanac"/>.
        /// </summary>
        public byte HealthP25
        {
            get
            {
                return healthP25;
            }

            set
            {
                if (object.Equals(value, healthP25))
                {
                    return;
                }

                healthP25 = value;

                RaisePropertyChangedEvent("HealthP25");
            }
        }

        /// <summary>
        /// Gets or sets the N of the MVVM wrapper for <see cref="QzssAlmanac"/>.
        /// </summary>
        public double N
        {
            get
            {
                return n;
            }

            set
            {
                if (object.Equals(value, n))
                {
                    return;
                }

                n = value;

                RaisePropertyChangedEvent("N");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Performs a equals comparison for the wrapped <see cref="IQzssAlmanac"/>.
        /// </summary>
        /// <param name="other">Another <see cref="IQzssAlmanac"/> object.</param>
        /// <returns>true, if the two wrapped objects <see cref="IQzssAlmanac"/> have equal content.</returns>
        public bool Equals(IQzssAlmanac other)
        {
            return QzssAlmanacMetadata.AreEqual(this, other);
        }

        #endregion
    }
}

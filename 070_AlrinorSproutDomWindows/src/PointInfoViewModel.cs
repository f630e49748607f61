namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// View model class for the PointInfo.
    /// Together with other classes defined in "Alrinor.Sprout.Dom.CodeGen", this code has been automatically generated from the business logic described through the concrete domain model.
    /// It is designed to realise the enclosed business logic.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PointInfoMetadata))]
    public class PointInfoViewModel : SproutDomainViewModel, IPointInfo, IMetadataProvider, IEquatable<IPointInfo>
    {
        #region Private variables
        private string note;
        private string annotation1;
        private string annotation2;
        private string annotation3;
        private string annotation4;
        #endregion //Private variables

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="boxedObject">DBO to be mapped.</param>
        public PointInfoViewModel(PointInfo boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(Properties.Resources.PointInfoVM_DBOisNull);
            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Protected CTOR
        /// </summary>
        protected PointInfoViewModel()
        {
        }

        /// <summary>
        /// Note about the point
        /// </summary>
        public string Note
        {
            get => note;
            set
            {
                if (!Equals(value, note))
                {
                    note = value;
                    RaisePropertyChangedEvent("Note");
                }
            }
        }

        /// <summary>
        /// Annotation 1 about the point.
        /// </summary>
        public string Annotation1
        {
            get => annotation1;
            set
            {
                if (!Equals(value, annotation1))
                {
                    annotation1 = value;
                    RaisePropertyChangedEvent("Annotation1");
                }
            }
        }

        /// <summary>
        /// Annotation 2 about the point.
        /// </summary>
        public string Annotation2
        {
            get => annotation2;
            set
            {
                if (!Equals(value, annotation2))
                {
                    annotation2 = value;
                    RaisePropertyChangedEvent("Annotation2");
                }
            }
        }

        /// <summary>
        /// Annotation 3 about the point.
        /// </summary>
        public string Annotation3
        {
            get => annotation3;
            set
            {
                if (!Equals(value, annotation3))
                {
                    annotation3 = value;
                    RaisePropertyChangedEvent("Annotation3");
                }
            }
        }

        /// <summary>
        /// Annotation 4 about the point.
        /// </summary>
        public string Annotation4
        {
            get => annotation4;
            set
            {
                if (!Equals(value, annotation4))
                {
                    annotation4 = value;
                    RaisePropertyChangedEvent("Annotation4");
                }
            }
        }

        /// <summary>
        /// Compares this instance with another point info by content.
        /// </summary>
        /// <param name="other">The instance to compare with.</param>
        public bool Equals(IPointInfo other)
        {
            return PointInfoMetadata.AreEqual(this, other);
        }
    }
}

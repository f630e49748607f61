/*
 * Wraps a GNSS processing point result domain object in a view model that exposes Result and
 * PositionId with change notification. The public constructor refuses null and attaches the object
 * as BoxedObject through a cast to DomainViewModelBase. The protected constructor only runs
 * InitializeRuntime. Each setter compares the new value with the stored one through object.Equals.
 * It assigns and raises a property-changed event only when they differ, naming the property by an
 * integer key passed to GetString. Equality with another IGNSSProcessingPointResult is decided by
 * GNSSProcessingPointResultMetadata.AreEqual.
 */
namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using CO5sEPhCP6SpH4XhV2;
    using l2vD8Fitdl8qSVEp19;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;

    [
        GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),
        MetadataType(typeof(GNSSProcessingPointResultMetadata))
    ]
    public class GNSSProcessingPointResultViewModel : SproutDomainViewModel, IGNSSProcessingPointResult, IMetadataProvider, IEquatable<IGNSSProcessingPointResult>
    {
        private string result;
        private int positionId;

        /// <summary>
        /// A null argument throws ArgumentNullException before any BoxedObject is attached, with
        /// its parameter name read from GetString.
        /// </summary>
        public GNSSProcessingPointResultViewModel(GNSSProcessingPointResult boxedObject) : this()
        {
            InitializeRuntime();
            if (boxedObject == null)
            {
                throw new ArgumentNullException((string) GetString(146));
            }
            SetBoxedObject(this, boxedObject);
        }

        protected GNSSProcessingPointResultViewModel()
        {
            InitializeRuntime();
        }

        public string Result
        {
            get => 
                this.result;
            set
            {
                // Because object.Equals treats two nulls or two equal strings as a match, setting
                // the value it already holds raises no event.
                if (!ValuesEqual(value, this.result))
                {
                    this.result = value;
                    NotifyPropertyChanged(this, GetString(10208));
                }
            }
        }

        public int PositionId
        {
            get => 
                this.positionId;
            set
            {
                // Both ints are boxed to reach object.Equals, which compares them by value, so
                // writing 5 over 5 changes nothing and notifies no one.
                if (!ValuesEqual((object) value, (object) this.positionId))
                {
                    this.positionId = value;
                    base.RaisePropertyChangedEvent((string) GetString(49108));
                }
            }
        }

        public bool Equals(IGNSSProcessingPointResult other) => 
            ResultsEqual(this, other);

        internal static void InitializeRuntime()
        {
            NJOADhoFiIhdt67r9V.OXe6niJzdpu4w();
        }

        internal static object GetString(int a) => 
            mEqmoE9UxRmX9ogcto.qZdWvqGMnV(a);

        internal static void SetBoxedObject(object a, object b)
        {
            ((DomainViewModelBase) a).BoxedObject = (IDomainObject) b;
        }

        internal static bool ValuesEqual(object a, object b) => 
            object.Equals(a, b);

        internal static void NotifyPropertyChanged(object a, object b)
        {
            ((GNSSProcessingPointResultViewModel) a).RaisePropertyChangedEvent((string) b);
        }

        /// <summary>
        /// Casting null gives null, but a non-null argument that does not implement
        /// IGNSSProcessingPointResult throws InvalidCastException.
        /// </summary>
        internal static bool ResultsEqual(object a, object b) => 
            GNSSProcessingPointResultMetadata.AreEqual((IGNSSProcessingPointResult) a, (IGNSSProcessingPointResult) b);
    }
}

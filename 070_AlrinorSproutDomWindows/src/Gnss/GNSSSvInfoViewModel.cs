using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    /// <summary>
    /// Represents a VM to manage GNSSSvInfo domain objects.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSSvInfoMetadata))]
    public class GNSSSvInfoViewModel : SproutDomainViewModel, IGNSSSvInfo, IMetadataProvider, IEquatable<IGNSSSvInfo>
    {
        private int svAvailableCount;

        private int svUsedCount;

        private EphemerisKind ephemerisUsed;

        /// <summary>
        /// Instantiates the object by providing the boxed object the VM has to manage.
        /// </summary>
        /// <param name="boxedObject">The boxed object the VM has to manage.</param>
        public GNSSSvInfoViewModel(GNSSSvInfo boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(nameof(boxedObject));
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Instantiates the object, when derived, the boxed object must be set with concrete implementation.
        /// </summary>
        protected GNSSSvInfoViewModel()
        {
        }

        public int SvAvailableCount
        {
            get
            {
                return this.svAvailableCount;
            }

            set
            {
                if (value == this.svAvailableCount)
                {
                    return;
                }

                this.svAvailableCount = value;
                this.RaisePropertyChangedEvent(nameof(this.SvAvailableCount));
            }
        }

        public int SvUsedCount
        {
            get
            {
                return this.svUsedCount;
            }

            set
            {
                if (value == this.svUsedCount)
                {
                    return;
                }

                this.svUsedCount = value;
                this.RaisePropertyChangedEvent(nameof(this.SvUsedCount));
            }
        }

        public EphemerisKind EphemerisUsed
        {
            get
            {
                return this.ephemerisUsed;
            }

            set
            {
                if (value.Equals(this.ephemerisUsed))
                {
                    return;
                }

                this.ephemerisUsed = value;
                this.RaisePropertyChangedEvent(nameof(this.EphemerisUsed));
            }
        }

        public bool Equals(IGNSSSvInfo other)
        {
            return GNSSSvInfoMetadata.AreEqual(this, other);
        }
    }
}

/*
 * Wraps a GpsEphemeris in a view model that exposes its GPS-specific fields as settable
 * properties, each of which raises a property-changed event only when its value actually changes.
 * Construction goes through the public constructor, which chains to the protected one for field
 * defaults before storing the wrapped object. Equality against any IGpsEphemeris is handed to
 * GpsEphemerisMetadata, the same type named in the MetadataType attribute.
 */
namespace Alrinor.Sprout.Dom.Windows.Gnss {
    using System;

    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GpsEphemerisMetadata))]
    public class GpsEphemerisViewModel : GNSSEphemerisViewModel, IGpsEphemeris {
        #region Constructors

        /// <summary>
        /// The call to this() runs first, so Tgd is already NaN before BoxedObject is assigned. A
        /// null argument is rejected with ArgumentNullException before anything is stored.
        /// </summary>
        public GpsEphemerisViewModel(GpsEphemeris boxedObject) : this() {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Only Tgd gets an explicit default here. A fresh instance therefore reports NaN for Tgd,
        /// while every ushort and uint field starts at zero.
        /// </summary>
        protected GpsEphemerisViewModel() {
            this.tgd = double.NaN;
        }

        #endregion

        #region Properties

        private ushort health;

        public ushort Health {
            get { return this.health; }
            set {
                // Both values are boxed and compared with object.Equals, so assigning the current
                // value is ignored and no event fires. For example, setting Health from 3 to 3
                // does nothing, while setting it from 3 to 4 stores 4 and raises "Health". The
                // same guard is used by every setter below.
                if (!object.Equals(value, this.health)) {
                    this.health = value;
                // Notify the outside world of the change 
                this.RaisePropertyChangedEvent("Health");        
                }
            }
        }

        private ushort iODC;

        public ushort IODC {
            get { return this.iODC; }
            set {
                if (!object.Equals(value, this.iODC)) {
                    this.iODC = value;
                // Notify the outside world of the change 
                this.RaisePropertyChangedEvent("IODC");        
                }
            }
        }

        private ushort asFlag;

        public ushort AsFlag {
            get { return this.asFlag; }
            set {
                if (!object.Equals(value, this.asFlag)) {
                    this.asFlag = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("AsFlag");
                }
            }
        }

        private ushort alertFlag;

        public ushort AlertFlag {
            get { return this.alertFlag; }
            set {
                if (!object.Equals(value, this.alertFlag)) {
                    this.alertFlag = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("AlertFlag");
                }
            }
        }

        private ushort svConfig;

        public ushort SvConfig {
            get { return this.svConfig; }
            set {
                if (!object.Equals(value, this.svConfig)) {
                    this.svConfig = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("SvConfig");
                }
            }
        }

        private ushort l2Code;

        public ushort L2Code {
            get { return this.l2Code; }
            set {
                if (!object.Equals(value, this.l2Code)) {
                    this.l2Code = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("L2Code");
                }
            }
        }

        private ushort l2PCode;

        public ushort L2PCode {
            get { return this.l2PCode; }
            set {
                if (!object.Equals(value, this.l2PCode)) {
                    this.l2PCode = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("L2PCode");
                }
            }
        }

        private ushort urai;

        public ushort Urai {
            get { return this.urai; }
            set {
                if (!object.Equals(value, this.urai)) {
                    this.urai = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("Urai");
                }
            }
        }

        private double tgd;

        public double Tgd {
            get { return this.tgd; }
            set {
                // For doubles, object.Equals treats NaN as equal to NaN, so assigning NaN over the
                // initial NaN raises no event. It also treats 0.0 and -0.0 as equal, so switching
                // between them keeps the stored sign and stays silent.
                if (!object.Equals(value, this.tgd)) {
                    this.tgd = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("Tgd");
                }
            }
        }

        private uint toc;

        public uint Toc {
            get { return this.toc; }
            set {
                if (!object.Equals(value, this.toc)) {
                    this.toc = value;
                    // Notify the outside world of the change 
                    this.RaisePropertyChangedEvent("Toc");
                }
            }
        }

        #endregion

        #region IEquatable            

        /// <summary>
        /// Passes this instance as the first argument to GpsEphemerisMetadata.AreEqual. Which
        /// fields count toward equality is decided there, not in this class.
        /// </summary>
        public bool Equals(IGpsEphemeris other) {
            return GpsEphemerisMetadata.AreEqual(this, other);
        }

        #endregion /IEquatable
    }
}

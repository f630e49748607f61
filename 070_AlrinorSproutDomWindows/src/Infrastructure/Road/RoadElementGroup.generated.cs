namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(RoadElementGroupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RoadElementGroupViewModel : SproutDomainViewModel, IRoadElementGroup, IMetadataProvider, IEquatable<IRoadElementGroup> {
        private string name;
        private string description;
        private DateTime dateTime;
        private List<IRoadElement> roadElements = new List<IRoadElement>();

        public RoadElementGroupViewModel(RoadElementGroup boxedObject)
            : this() {
            this.BoxedObject = boxedObject ?? throw new ArgumentNullException(Properties.Resources.St_Error);
        }

        protected RoadElementGroupViewModel() {
        }

        public System.String Name {
            get {
                return this.name;
            }

            set {
                if (!object.Equals(value, this.name)) {
                    this.name = value;
                    this.RaisePropertyChangedEvent(nameof(this.Name));
                }
            }
        }

        public System.String Description {
            get {
                return this.description;
            }

            set {
                if (!object.Equals(value, this.description)) {
                    this.description = value;
                    this.RaisePropertyChangedEvent(nameof(this.Description));
                }
            }
        }

        public System.DateTime DateTime {
            get {
                return this.dateTime;
            }

            set {
                if (!object.Equals((object)value, (object)this.dateTime)) {
                    this.dateTime = value;
                    this.RaisePropertyChangedEvent(nameof(this.DateTime));
                }
            }
        }

        public List<IRoadElement> RoadElements {
            get => this.roadElements;

            private set {
                if (!object.Equals(value, this.roadElements)) {
                    this.roadElements = value;
                    this.RaisePropertyChangedEvent(nameof(this.RoadElements));
                }
            }
        }

        public bool Equals(IRoadElementGroup other) => RoadElementGroupMetadata.AreEqual(this, other);
    }
}

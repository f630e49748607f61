namespace Alrinor.Sprout.Dom.Windows.Bim {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(IfcModelMetadata))]
    public class IfcModelViewModel : GroupableViewModel, IIfcModel, IIfcRoot, IMetadataProvider, IEquatable<IIfcRoot>, IEquatable<IIfcModel> {
        private string name;
        private string description;
        private DateTime dateTime;
        private string implementationLevel;
        private string author;
        private string organization;
        private string preprocessorVersion;
        private string originatingSystem;
        private string authorization;
        private string fileSchema;
        private IIfcObject project;
        private Matrix4D transform = Matrix4D.Identity;
        private List<string> typeNames = new List<string>();
        private List<string> argumentNames = new List<string>();
        private List<IIfcObject> objects;

        public IfcModelViewModel(IfcModel boxedObject)
            : this() {
            this.BoxedObject = boxedObject ?? throw new ArgumentNullException(Properties.Resources.St_Error);
        }

        protected IfcModelViewModel() {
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

        public System.String ImplementationLevel {
            get {
                return this.implementationLevel;
            }

            set {
                if (!object.Equals((object)value, (object)this.implementationLevel)) {
                    this.implementationLevel = value;
                    this.RaisePropertyChangedEvent(nameof(this.ImplementationLevel));
                }
            }
        }

        public System.String Author {
            get {
                return this.author;
            }

            set {
                if (!object.Equals(value, this.author)) {
                    this.author = value;
                    this.RaisePropertyChangedEvent(nameof(this.Author));
                }
            }
        }

        public System.String Organization {
            get {
                return this.organization;
            }

            set {
                if (!object.Equals(value, this.organization)) {
                    this.organization = value;
                    this.RaisePropertyChangedEvent(nameof(this.Organization));
                }
            }
        }

        public System.String PreprocessorVersion {
            get {
                return this.preprocessorVersion;
            }

            set {
                if (!object.Equals(value, this.preprocessorVersion)) {
                    this.preprocessorVersion = value;
                    this.RaisePropertyChangedEvent(nameof(this.PreprocessorVersion));
                }
            }
        }

        public System.String OriginatingSystem {
            get {
                return this.originatingSystem;
            }

            set {
                if (!object.Equals(value, this.originatingSystem)) {
                    this.originatingSystem = value;
                    this.RaisePropertyChangedEvent(nameof(this.OriginatingSystem));
                }
            }
        }

        public System.String Authorization {
            get {
                return this.authorization;
            }

            set {
                if (!object.Equals(value, this.authorization)) {
                    this.authorization = value;
                    this.RaisePropertyChangedEvent(nameof(this.Authorization));
                }
            }
        }

        public System.String FileSchema {
            get {
                return this.fileSchema;
            }

            set {
                if (!object.Equals(value, this.fileSchema)) {
                    this.fileSchema = value;
                    this.RaisePropertyChangedEvent(nameof(this.FileSchema));
                }
            }
        }

        public IIfcObject Project {
            get {
                return this.project;
            }

            set {
                if (value != this.project) {
                    this.project = value;
                    this.RaisePropertyChangedEvent(nameof(this.Project));
                }
            }
        }

        public Matrix4D Transform {
            get {
                return this.transform;
            }

            set {
                if (!object.Equals(value, this.transform)) {
                    this.transform = value;
                    this.RaisePropertyChangedEvent(nameof(this.Transform));
                }
            }
        }

        public List<string> TypeNames {
            get => this.typeNames;

            private set {
                if (!object.Equals(value, this.typeNames)) {
                    this.typeNames = value;
                    this.RaisePropertyChangedEvent(nameof(this.TypeNames));
                }
            }
        }

        public List<string> ArgumentNames => this.argumentNames;

        public List<IIfcObject> Objects {
            get => this.objects;

            set {
                if (!object.Equals(value, this.objects)) {
                    this.objects = value;
                    this.RaisePropertyChangedEvent(nameof(this.Objects));
                }
            }
        }

        public bool Equals(IIfcRoot other) => IfcRootMetadata.AreEqual(this, other);

        public bool Equals(IIfcModel other) => IfcModelMetadata.AreEqual(this, other);
    }
}

using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
    [MetadataType(typeof(CrossSectionTemplateMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CrossSectionTemplateViewModel : GroupableViewModel, ICrossSectionTemplate {

        public int UniqueNumberOfComponents {
            get {
                return Components
                    .OrderBy(c => c.Material)
                    .GroupBy(s => s.Material)
                    .Count();
            }
        }

        public CrossSectionTemplateViewModel(CrossSectionTemplate boxedObject) : this() {
            if (boxedObject == null) {
                throw new ArgumentNullException("boxedObject");
            }
            BoxedObject = boxedObject;
        }

        protected CrossSectionTemplateViewModel() {
            components = new List<ICrossSectionComponentTemplate>();
        }
        private string name;
        public string Name {
            get {
                return name;
            }
            set {
                if (!Equals(value, name)) {
                    name = value;
                    RaisePropertyChangedEvent("Name");
                }
            }
        }

        private string description;
        public string Description {
            get {
                return description;
            }
            set {
                if (!Equals(value, description)) {
                    description = value;
                    RaisePropertyChangedEvent("Description");
                }
            }
        }

        private DateTime dateTime;
        public DateTime DateTime {
            get {
                return dateTime;
            }
            set {
                if (!Equals(value, dateTime)) {
                    dateTime = value;
                    RaisePropertyChangedEvent("DateTime");
                }
            }
        }

        private List<ICrossSectionComponentTemplate> components;
        public List<ICrossSectionComponentTemplate> Components {
            get {
                return components;
            }
            private set {
                if (!Equals(value, components)) {
                    components = value;
                    RaisePropertyChangedEvent("Components");
                }
            }
        }

        public bool Equals(ICrossSectionTemplate other) {
            return CrossSectionTemplateMetadata.AreEqual(this, other);
        }
    }
}

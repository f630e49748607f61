using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
    [MetadataType(typeof(CrossSectionMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CrossSectionViewModel : SproutDomainViewModel, ICrossSection {

        private object displayLayer;
        public object DisplayLayer {
            get {
                return displayLayer;
            }
            set {
                if (!Equals(displayLayer, value)) {
                    displayLayer = value;
                    RaisePropertyChangedEvent("DisplayLayer");
                }
            }
        }

        public string Id {
            get {
                var identifyable = BoxedObject as Identifyable;
                return identifyable?.Id;
            }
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

        private double distanceAlong;
        public double DistanceAlong {
            get {
                return distanceAlong;
            }
            set {
                if (Equals(value, distanceAlong)) {
                    return;
                }
                distanceAlong = value;
                RaisePropertyChangedEvent("DistanceAlong");
            }
        }

        private IAlignment locatedAlong;
        public IAlignment LocatedAlong {
            get {
                return locatedAlong;
            }
            set {
                if (value == locatedAlong) return;
                locatedAlong = value;
                RaisePropertyChangedEvent("LocatedAlong");
            }
        }

        private Vector3D pointAlong;
        public Vector3D PointAlong {
            get {
                return pointAlong;
            }
            set {
                if (Equals(value, pointAlong)) {
                    return;
                }
                pointAlong = value;
                RaisePropertyChangedEvent("PointAlong");
            }
        }

        public int NumberOfComponents {
            get {
                return Components.GroupBy(s => s.RoadElement.Name).Select(c => c.First()).Count();
            }
        }

        public double ModfiedDistanceAlong {
            get {
                var la = locatedAlong;
                return la == null ? double.NaN : la.AdjustedDistanceAlong(DistanceAlong);
            }
        }

        public CrossSectionViewModel(CrossSection boxedObject) : this() {
            if (boxedObject == null) {
                throw new ArgumentNullException("boxedObject");
            }
            BoxedObject = boxedObject;
        }

        protected CrossSectionViewModel() {
            distanceAlong = double.NaN;
            pointAlong = Vector3D.NaN;
            components = new List<ICrossSectionComponent>();
            stringlineContinuity = true;
        }

        private List<ICrossSectionComponent> components;
        public List<ICrossSectionComponent> Components {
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

        private bool stringlineContinuity;
        public bool StringlineContinuity {
            get {
                return stringlineContinuity;
            }
            set {
                if (Equals(value, stringlineContinuity)) {
                    return;
                }
                stringlineContinuity = value;
                RaisePropertyChangedEvent("StringlineContinuity");
            }
        }

        public bool Equals(ICrossSection other) {
            return CrossSectionMetadata.AreEqual(this, other);
        }
    }
}

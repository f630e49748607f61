using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [MetadataType(typeof(GNSSPlanningSiteMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GNSSPlanningSiteViewModel : SproutDomainViewModel, IGNSSPlanningSite, IMetadataProvider, IEquatable<IGNSSPlanningSite>
    {
        private List<IGNSSObstruction> obstructions;
        private Geometry.Contracts.IShape shape;

        public GNSSPlanningSiteViewModel(GNSSPlanningSite boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));
            BoxedObject = boxedObject;
        }

        protected GNSSPlanningSiteViewModel()
        {
        }

        public List<IGNSSObstruction> Obstructions
        {
            get
            {
                return obstructions;
            }

            set
            {
                if (!Equals(value, obstructions))
                {
                    obstructions = value;
                    RaisePropertyChangedEvent(nameof(Obstructions));
                }
            }
        }

        public Geometry.Contracts.IShape Shape
        {
            get
            {
                return shape;
            }

            set
            {
                if (!Equals(value, shape))
                {
                    shape = value;
                    RaisePropertyChangedEvent(nameof(Shape));
                }
            }
        }


        public bool Equals(IGNSSPlanningSite other)
        {
            return GNSSPlanningSiteMetadata.AreEqual(this, other);
        }
    }
}

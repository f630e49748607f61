using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(SurfaceGroupMetadata))]
    public class SurfaceGroupViewModel : GroupableViewModel, ISurfaceGroup, IMetadataProvider, IEquatable<ISurfaceGroup>
    {
        private string name;
        private string description;
        private DateTime dateTime;
        private List<ISurface> surfaces;

        public SurfaceGroupViewModel(SurfaceGroup boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        protected SurfaceGroupViewModel() : base()
        {
            surfaces = new List<ISurface>();
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (Equals(value, name))
                    return;

                name = value;
                RaisePropertyChangedEvent(nameof(Name));
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (Equals(value, description))
                    return;

                description = value;
                RaisePropertyChangedEvent(nameof(Description));
            }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set
            {
                if (Equals(value, dateTime))
                    return;

                dateTime = value;
                RaisePropertyChangedEvent(nameof(DateTime));
            }
        }

        public List<ISurface> Surfaces
        {
            get { return surfaces; }
            private set
            {
                if (Equals(value, surfaces))
                    return;

                surfaces = value;
                RaisePropertyChangedEvent(nameof(Surfaces));
            }
        }

        public bool Equals(ISurfaceGroup other)
        {
            return SurfaceGroupMetadata.AreEqual(this, other);
        }
    }
}

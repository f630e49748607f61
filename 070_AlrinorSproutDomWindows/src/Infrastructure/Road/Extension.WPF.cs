using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
    [MetadataType(typeof(RoadElementComponentMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RoadElementComponentViewModel : SproutDomainViewModel, IRoadElementComponent, IMetadataProvider, IEquatable<IRoadElementComponent>
    {
        private RoadElementComponentFlags roadElementComponentFlags;
        private IFeature feature;

        public RoadElementComponentViewModel(RoadElementComponent boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            BoxedObject = boxedObject;
        }

        protected RoadElementComponentViewModel()
        {
        }

        public RoadElementComponentFlags RoadElementComponentFlags
        {
            get { return roadElementComponentFlags; }
            set
            {
                if (Equals(value, roadElementComponentFlags))
                {
                    return;
                }
                roadElementComponentFlags = value;
                RaisePropertyChangedEvent(nameof(RoadElementComponentFlags));
            }
        }

        public IFeature Feature
        {
            get { return feature; }
            set
            {
                if (value == feature)
                {
                    return;
                }
                feature = value;
                RaisePropertyChangedEvent(nameof(Feature));
            }
        }

        public bool Equals(IRoadElementComponent other)
        {
            return RoadElementComponentMetadata.AreEqual(this, other);
        }
    }

    [MetadataType(typeof(RoadElementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RoadElementViewModel : SurfaceElementViewModel, IContainsExtendedDomainObject, IRoadElement, ISurfaceElement, Identifyable, IStyleable, IMetadataProvider, IEquatable<ISurfaceElement>, IEquatable<IRoadElement>
    {
        private ExtendedDomainObjectProvider extendedDomainObjectProvider;
        private IAlignment selectedLocatedBy;
        private RoadElementFlags roadElementFlags;
        private List<IRoadElementComponent> components;

        public ExtendedDomainObject Extended
        {
            get { return ExtendedDomainObjectProvider.Extended; }
        }

        public Func<ExtendedDomainObject> ExtendedDomainObjectFactory
        {
            get { return ExtendedDomainObjectProvider.ExtendedDomainObjectFactory; }
            set { ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value; }
        }

        public bool HasSelectedLocatedBy
        {
            get { return SelectedLocatedBy != null; }
        }

        public IAlignment SelectedLocatedBy
        {
            get { return selectedLocatedBy ?? (selectedLocatedBy = LocatedBy); }
            set
            {
                if (selectedLocatedBy.IsIdentical(value))
                {
                    return;
                }
                selectedLocatedBy = value;
                RaisePropertyChangedEvent(nameof(SelectedLocatedBy));
                RaisePropertyChangedEvent(nameof(HasSelectedLocatedBy));
            }
        }

        private ExtendedDomainObjectProvider ExtendedDomainObjectProvider
        {
            get { return extendedDomainObjectProvider ?? (extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this)); }
        }

        public T CreateExtended<T>(IPerspective perspective) where T : ExtendedDomainObject
        {
            return ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
        }

        public void PrepareExtended(IPerspective perspective)
        {
            ExtendedDomainObjectProvider.PrepareExtended(perspective);
        }

        protected RoadElementViewModel()
        {
            roadElementFlags = RoadElementFlags.Visible;
            components = new List<IRoadElementComponent>();
        }

        public RoadElementFlags RoadElementFlags
        {
            get { return roadElementFlags; }
            set
            {
                if (Equals(value, roadElementFlags))
                {
                    return;
                }
                roadElementFlags = value;
                RaisePropertyChangedEvent(nameof(RoadElementFlags));
            }
        }

        public List<IRoadElementComponent> Components
        {
            get { return components; }
            private set
            {
                if (!Equals(value, components))
                {
                    components = value;
                    RaisePropertyChangedEvent(nameof(Components));
                }
            }
        }

        public bool Equals(IRoadElement other)
        {
            return RoadElementMetadata.AreEqual(this, other);
        }
    }
}

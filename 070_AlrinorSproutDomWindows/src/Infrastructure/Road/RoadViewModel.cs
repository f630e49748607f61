using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
    [MetadataType(typeof(RoadMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RoadViewModel : FacilityPartViewModel, IRoad, IEquatable<IRoad>
    {
        private IAlignment selectedCenterline;

        #region ViewProperties

        private ISurface selectedSurface;

        public double? CenterlineModifiedStartDistanceAlong => Centerline?.AdjustedDistanceAlong(CenterlineStartDistanceAlong);

        private string usedCenterlines;

        public string Centerlines
        {
            get
            {
                if (string.IsNullOrEmpty(usedCenterlines))
                    usedCenterlines = GetUsedCenterlines();

                return usedCenterlines;
            }
        }

        public double CenterlineStartDistanceAlong
        {
            get
            {
                if (!HasValidCenterline)
                    return double.NaN;
                var selectedCline = SelectedCenterline;
                if (selectedCline == null)
                    return double.NaN;
                return selectedCline.StartDistanceAlong;
            }

            set
            {
                var selectedCl = selectedCenterline;
                if (selectedCl == null)
                    return;

                if (!MathPrecision.AlmostEqual(selectedCl.StartDistanceAlong, value))
                {
                    selectedCl.StartDistanceAlong = value;
                    NotifyOfPropertyChange(nameof(CenterlineStartDistanceAlong));
                    NotifyOfPropertyChange(nameof(CenterlineModifiedStartDistanceAlong));
                }
            }
        }

        public bool HasSelectedCenterline => SelectedCenterline != null;

        public bool HasValidCenterline
        {
            get
            {
                if (Centerline == null)
                {
                    if (RoadElements == null)
                        return true;
                    return RoadElements.All(re => re.LocatedBy == null);
                }
                if (RoadElements == null)
                    return true;
                if (RoadElements.All(re => re.LocatedBy?.FeatureId == Centerline?.FeatureId))
                    return true;
                return false;
            }
        }

        public int NumberOfCrossSections => CrossSections.Count;
        public int NumberOfRoadElements => RoadElements.Count;
        public int NumberOfStringLines => RoadExtensions.StringLines(this).Count();

        public IAlignment SelectedCenterline
        {
            get
            {
                if (selectedCenterline != null)
                    return selectedCenterline;
                var selectedCl = Centerline;
                selectedCenterline = selectedCl;
                return selectedCl;
            }
            set
            {
                if (!selectedCenterline.IsIdentical(value))
                {
                    selectedCenterline = value;
                    if (selectedCenterline != null)
                        CenterlineStartDistanceAlong = selectedCenterline.StartDistanceAlong;
                    usedCenterlines = selectedCenterline?.FeatureId;
                    NotifyOfPropertyChange(nameof(SelectedCenterline));
                    NotifyOfPropertyChange(nameof(HasSelectedCenterline));
                    NotifyOfPropertyChange(nameof(Centerlines));
                    NotifyOfPropertyChange(nameof(CenterlineStartDistanceAlong));
                }
            }
        }

        public ISurface SelectedSurface
        {
            get
            {
                var surfaceId = Surfaces.FirstOrDefault();
                if (string.IsNullOrEmpty(surfaceId))
                    return null;
                if (selectedSurface != null)
                    return selectedSurface;

                var selectedS = (Extended as ExtendedRoad);
                if (selectedS == null)
                    return selectedSurface;

                selectedSurface = selectedS.Surfaces.FirstOrDefault(s => s.IsIdentical(surfaceId));
                return selectedSurface;
            }

            set
            {
                if (selectedSurface.IsIdentical(value))
                {
                    return;
                }

                selectedSurface = value;
                Surfaces.Clear();
                if (selectedSurface != null)
                    Surfaces.Add(selectedSurface.Id());
                NotifyOfPropertyChange(nameof(SelectedSurface));
            }
        }

        public double StartDistanceAlongDefault => 0d;

        #endregion ViewProperties

        #region PerformUpdate

        private string GetUsedCenterlines()
        {
            if (Centerline != null && RoadElements != null && RoadElements.Any())
            {
                HashSet<string> featureIds = new HashSet<string>();
                featureIds.AddIfNotNull(Centerline.FeatureId);
                featureIds.AddRange(RoadElements.Where(re => re.LocatedBy != null).Select(re => re.LocatedBy.FeatureId));
                return string.Join(",", featureIds);
            }

            var selectedCl = SelectedCenterline;
            if (selectedCl != null)
                return selectedCl.FeatureId;
            return null;
        }
        #endregion PerformUpdate

        #region ViewInfrastructure

        public RoadViewModel(Alrinor.Sprout.Dom.Infrastructure.Road.Road boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));
            BoxedObject = boxedObject;
        }

        protected RoadViewModel()
        {
            alignments = new List<IAlignment>();
            roadElements = new List<IRoadElement>();
            stringLines = new List<IAlignment>();
            surfaces = new List<string>();
            crossSections = new List<ICrossSection>();
        }

        #endregion ViewInfrastructure

        #region PropertiesWithSetter

        private IAlignment centerline;
        private List<IAlignment> alignments;
        private List<IRoadElement> roadElements;
        private List<IAlignment> stringLines;
        private List<string> surfaces;
        private List<ICrossSection> crossSections;

        public IAlignment Centerline
        {
            get { return centerline; }
            set
            {
                if (value == centerline) return;
                centerline = value;
                RaisePropertyChangedEvent(nameof(Centerline));
            }
        }

        public List<IAlignment> Alignments
        {
            get { return alignments; }
            private set
            {
                if (Equals(value, alignments)) return;
                alignments = value;
                RaisePropertyChangedEvent(nameof(Alignments));
            }
        }

        public List<IRoadElement> RoadElements
        {
            get { return roadElements; }
            private set
            {
                if (Equals(value, roadElements)) return;
                roadElements = value;
                RaisePropertyChangedEvent(nameof(RoadElements));
            }
        }

        public List<IAlignment> StringLines
        {
            get { return stringLines; }
            private set
            {
                if (Equals(value, stringLines)) return;
                stringLines = value;
                RaisePropertyChangedEvent(nameof(StringLines));
            }
        }

        public List<string> Surfaces
        {
            get { return surfaces; }
            private set
            {
                if (Equals(value, surfaces)) return;
                surfaces = value;
                RaisePropertyChangedEvent(nameof(Surfaces));
            }
        }

        public List<ICrossSection> CrossSections
        {
            get { return crossSections; }
            private set
            {
                if (Equals(value, crossSections)) return;
                crossSections = value;
                RaisePropertyChangedEvent(nameof(CrossSections));
            }
        }

        public bool Equals(IRoad other)
        {
            return RoadMetadata.AreEqual(this, other);
        }
        #endregion PropertiesWithSetter

    }
}

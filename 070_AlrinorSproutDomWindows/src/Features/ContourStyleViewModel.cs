/*
 * Holds a contour style's stroke settings: a display layer object and, for color, pattern and
 * thickness, a typed "by layer" value paired with an object-typed source. Each setter stores the
 * value and calls RaisePropertyChangedEvent with the property's name only when the value differs.
 * No property reads or writes another, so they can be set in any order.
 */
namespace Alrinor.Sprout.Dom.Windows.Features
{
    using Alrinor.Sprout.Media;

    using System;

    public class ContourStyleViewModel : FeatureStyleViewModel
    {
        object displayLayer;

        public Object DisplayLayer
        {
            get
            {
                return this.displayLayer;
            }

            set
            {
                // Object.Equals treats two nulls as equal and otherwise calls the stored object's
                // Equals, so a null field never causes a null dereference here.
                if (!Object.Equals(this.displayLayer, value))
                {
                    this.displayLayer = value;
                    // The string matches the property name, so renaming the property means
                    // updating this string too.
                    this.RaisePropertyChangedEvent("DisplayLayer");
                }
            }
        }

        public ContourStyleViewModel()
        {
        }

        Color strokeColorByLayer;

        public Color StrokeColorByLayer
        {
            get
            {
                return this.strokeColorByLayer;
            }

            set
            {
                // Equality comes from Color's != operator, so an unchanged color raises no event.
                if (this.strokeColorByLayer != value)
                {
                    this.strokeColorByLayer = value;
                    this.RaisePropertyChangedEvent("StrokeColorByLayer");
                }
            }
        }

        Object strokeColorSource;

        public Object StrokeColorSource
        {
            get
            {
                return this.strokeColorSource;
            }

            set
            {
                // Compares against the getter rather than the field, which gives the same result
                // because the getter returns the field unchanged.
                if (!Object.Equals(value, this.StrokeColorSource))
                {
                    this.strokeColorSource = value;
                    this.RaisePropertyChangedEvent("StrokeColorSource");
                }
            }
        }

        int strokePatternByLayer;

        public int StrokePatternByLayer
        {
            get
            {
                return this.strokePatternByLayer;
            }

            set
            {
                // Setting 3 when the field already holds 3 skips both the store and the event.
                if (this.strokePatternByLayer != value)
                {
                    this.strokePatternByLayer = value;
                    this.RaisePropertyChangedEvent("StrokePatternByLayer");
                }
            }
        }

        Object strokePatternSource;

        public Object StrokePatternSource
        {
            get
            {
                return this.strokePatternSource;
            }

            set
            {
                if (!Object.Equals(value, this.strokePatternSource))
                {
                    this.strokePatternSource = value;
                    this.RaisePropertyChangedEvent("StrokePatternSource");
                }
            }
        }

        int strokeThicknessByLayer;

        public int StrokeThicknessByLayer
        {
            get
            {
                return this.strokeThicknessByLayer;
            }

            set
            {
                if (this.strokeThicknessByLayer != value)
                {
                    this.strokeThicknessByLayer = value;
                    this.RaisePropertyChangedEvent("StrokeThicknessByLayer");
                }
            }
        }

        Object strokeThicknessSource;

        public Object StrokeThicknessSource
        {
            get
            {
                return this.strokeThicknessSource;
            }

            set
            {
                // When an equal but distinct object is assigned, the old reference is kept and no
                // event is raised.
                if (!Object.Equals(value, this.strokeThicknessSource))
                {
                    this.strokeThicknessSource = value;
                    this.RaisePropertyChangedEvent("StrokeThicknessSource");
                }
            }
        }
    }
}

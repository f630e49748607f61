/*
 * Holds one editable 3D point as separate northing, easting and height values, starting as all NaN
 * or copied from an IPoint3 with northing taken from X and easting from Y. Each of the three
 * property setters stores a changed value and raises CoordinatesChanged, while Update overwrites
 * all three without raising anything. AsPoint3 and AsVector3D convert back using the same axis
 * mapping.
 */
namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    using System;
    using Caliburn.Micro;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Math;

    public sealed class PointViewModel : PropertyChangedBase
    {
        private double easting;
        private double height;
        private double northing;
        /// <summary>
        /// Both constructors set this to an empty delegate so the setters can invoke it without a
        /// null check.
        /// </summary>
        private EventHandler coordinatesChanged;

        public PointViewModel()
        {
            // NaN marks a coordinate that has not been set yet; IsPartiallyNaN reports whether any
            // remain.
            this.easting = Double.NaN;
            this.height = Double.NaN;
            this.northing = Double.NaN;
            this.coordinatesChanged = (sender, args) => { };
        }

        public PointViewModel(IPoint3 point)
        {
            // Easting comes from Y and northing from X, the same mapping that AsPoint3 uses to
            // write them back.
            this.easting = point.GetY();
            this.northing = point.GetX();
            this.height = point.GetZ();
            this.coordinatesChanged = (sender, args) => { };
        }

        public event EventHandler CoordinatesChanged
        {
            add
            {
                EventHandler eventHandler, eventHandler1;
                EventHandler eventHandler2 = this.coordinatesChanged;
                // Retries Combine until CompareExchange confirms that no other thread replaced the
                // delegate between the read and the write, so concurrent subscriptions are not
                // lost.
                do
                {
                    eventHandler = eventHandler2;
                    eventHandler1 = (EventHandler)Delegate.Combine(eventHandler, value);
                    eventHandler2 = System.Threading.Interlocked.CompareExchange(ref this.coordinatesChanged, eventHandler1,
                                                                                  eventHandler);
                } while (eventHandler2 != eventHandler);
            }
            remove
            {
                EventHandler eventHandler, eventHandler1;
                EventHandler eventHandler2 = this.coordinatesChanged;
                do
                {
                    eventHandler = eventHandler2;
                    eventHandler1 = (EventHandler)Delegate.Remove(eventHandler, value);
                    eventHandler2 = System.Threading.Interlocked.CompareExchange(ref this.coordinatesChanged, eventHandler1,
                                                                                  eventHandler);
                } while (eventHandler2 != eventHandler);
            }
        }

        public double Easting
        {
            get { return this.easting; }
            set
            {
                // Equals on doubles treats NaN as equal to NaN, so assigning NaN over NaN raises
                // no event, whereas == would report a change.
                if (Equals(this.easting, value)) return;

                this.easting = value;
                this.coordinatesChanged(this, EventArgs.Empty);
            }
        }

        public double Height
        {
            get { return this.height; }
            set
            {
                if (Equals(this.height, value)) return;

                this.height = value;
                this.coordinatesChanged(this, EventArgs.Empty);
            }
        }

        public bool IsPartiallyNaN
        {
            get
            {
                // Any single NaN is enough, e.g. northing 5, easting NaN and height 2 gives true.
                if (Double.IsNaN(this.northing)) return true;
                if (Double.IsNaN(this.easting)) return true;

                return Double.IsNaN(this.height);
            }
        }

        public double Northing
        {
            get { return this.northing; }
            set
            {
                if (Equals(this.northing, value)) return;

                this.northing = value;
                this.coordinatesChanged(this, EventArgs.Empty);
            }
        }

        public IPoint3 AsPoint3()
        {
            // A point built by the IPoint3 constructor and converted here gives back the same X, Y
            // and Z.
            return new Point3(this.northing, this.easting, this.height, DimensionKind.XYZ);
        }

        public Vector3D AsVector3D()
        {
            return new Vector3D(this.northing, this.easting, this.height);
        }

        /// <summary>
        /// Writes the fields directly rather than through the setters, so subscribers to
        /// CoordinatesChanged are not notified.
        /// </summary>
        public void Update(Vector3D point)
        {
            this.northing = point.X;
            this.easting = point.Y;
            this.height = point.Z;
        }
    }
}

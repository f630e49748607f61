/*
 * An intersection result that pairs a hit point, a domain object reference taken as the scan, and
 * a distance, exposed through the IIntersectionResult contract.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;


namespace Alrinor.Sprout.Interactivity
{
    public sealed class ScanPointIntersection : IIntersectionResult
    {
        private IPoint3 _point;
        private IDomainObjectReference _reference;
        private double _distance;

        public ScanPointIntersection(IDomainObjectReference scan, IPoint3 point, double distance)
        {
        }

        public IPoint3 Point
        {
            get { return _point; }
            private set { _point = value; }
        }

        public IDomainObjectReference Reference
        {
            get { return _reference; }
            private set { _reference = value; }
        }

        /// <summary>
        /// All three setters are private, so after construction callers can only read these values.
        /// </summary>
        public double Distance
        {
            get { return _distance; }
            private set { _distance = value; }
        }
    }
}

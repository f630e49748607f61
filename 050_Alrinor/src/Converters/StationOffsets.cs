namespace Converters
{
    internal class StationOffsets
    {
        /// <summary>
        /// Distance ahead of the station equation.
        /// Measured from Alignment start.
        /// </summary>
        private double _DistCalc;

        /// <summary>
        /// Distance to station equation.
        /// Measured from Alignment start.
        /// </summary>
        private double _DistStationEquation;

        /// <summary>
        /// Distance to end station of the alignment.
        /// Measured from Alignment start.
        /// </summary>
        private double _DistEnd;

        /// <summary>
        /// All three distances are rebased to the alignment start. For example, with start 100,
        /// equation distance 250, distance ahead 260 and end 500, the offsets are 160, 150 and 400.
        /// </summary>
        public StationOffsets(Alrinor.Sprout.Dom.Infrastructure.IAlignment alignment, Alrinor.Sprout.Dom.Infrastructure.IStationEquation eqn, double endDist)
        {
            _DistCalc = eqn.DistanceAhead - alignment.StartDistanceAlong;
            _DistStationEquation = eqn.Distance - alignment.StartDistanceAlong;
            _DistEnd = endDist - alignment.StartDistanceAlong;
        }

        public double AheadOffset => _DistCalc;

        public double EquationOffset => _DistStationEquation;

        public double StationOffset => _DistEnd;

        /// <summary>
        /// Length from the ahead point to the end, which is 400 - 160 = 240 in the example above.
        /// </summary>
        public double Span => _DistEnd - _DistCalc;
    }
}

/*
 * Holds a cross-section reference together with a position and a bar X value; the constructor sets
 * all three readonly fields once, and the properties only read them back.
 */
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Controls
{
    internal class CrossSectionPostionInfo
    {
        private readonly double barX;
        private readonly IObjectReference crossSectionReference;
        private readonly double position;

        #region Construction

        /// <summary>
        /// The arguments are stored without checks, so a null reference or any double, including
        /// NaN or a negative value, is returned unchanged by the properties.
        /// </summary>
        public CrossSectionPostionInfo(IObjectReference crossSectionReference, double position, double barX)
        {
            this.barX = barX;
            this.crossSectionReference = crossSectionReference;
            this.position = position;
        }

        #endregion // Construction

        #region Properties

        public double BarX
        {
            get { return barX; }
        }

        public IObjectReference CrossSectionReference
        {
            get { return crossSectionReference; }
        }

        public double Position
        {
            get { return position; }
        }

        #endregion // Properties
    }
}

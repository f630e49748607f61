/*
 * Holds the settings shared while DGN entities are read: the angular and linear units, the
 * coordinate reference system, the style reader used to resolve element styles, and whether the
 * east and north axes are reversed. It is a plain mutable holder with no logic of its own.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using AngularUnit = Alrinor.Sprout.Math.Units.AngularUnit;

namespace Alrinor.Sprout.Data.Oda.Dgn.Import
{
    internal sealed class OdaDgnEntityReaderContext
    {
        /// <summary>
        /// These defaults apply until a caller sets them: grads for angles, US survey feet for
        /// lengths, and neither axis reversed.
        /// </summary>
        private AngularUnit angularUnit = AngularUnit.Grads;

        private CoordinateReferenceSystem coordinateReferenceSystem;

        private OdaDgnEntityStyleReader odaDgnEntityStyleReader;

        private LinearUnit linearUnit = LinearUnit.UsSurveyFoot;

        private bool reverseEastAxis = false;
        private bool reverseNorthAxis = false;

        public AngularUnit AngularUnit { get => angularUnit; set => angularUnit = value; }

        public CoordinateReferenceSystem CoordinateReferenceSystem { get => coordinateReferenceSystem; set => coordinateReferenceSystem = value; }

        public OdaDgnEntityStyleReader OdaDgnEntityStyleReader { get => odaDgnEntityStyleReader; set => odaDgnEntityStyleReader = value; }

        public LinearUnit LinearUnit { get => linearUnit; set => linearUnit = value; }

        public bool ReverseEastAxis { get => reverseEastAxis; set => reverseEastAxis = value; }

        public bool ReverseNorthAxis { get => reverseNorthAxis; set => reverseNorthAxis = value; }
    }
}

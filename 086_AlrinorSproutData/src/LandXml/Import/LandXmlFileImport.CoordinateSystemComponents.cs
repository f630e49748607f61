using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Imports <see href="http://www.landxml.org/schema/LandXML-1.2/LandXML-1.2.htm">land XML</see>
    /// files.
    /// </summary>
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        ///     Processes the CoordinateSystem Components.
        /// </summary>
        /// <param name="unit">The ICatalogOperationUnit.</param>
        protected void ProcessCoordinateSystemComponents(ICatalogOperationUnit unit)
        {
            // A Clarke 1866 target keeps whatever TargetDatumParameter it already has; every other
            // target datum derives its parameter from the datum kind.
            if (TransformationSet.TargetDatum != GeodeticDatumKind.Clarke1866)
            {
#if OTHER_DOMAIN_VERSION
                TransformationSet.TargetDatumParameter = TransformationSet.TargetDatum.ToDatumParameter();
#endif
            }

            Ellipsoid sourceEllipsoid;

#if OTHER_DOMAIN_VERSION
            if (unit.TryGetOperand(TransformationSet.SourceEllipsoidId, out sourceEllipsoid))
            {
                TransformationSet.SourceEllipsoid = sourceEllipsoid;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (unit.TryGetOperand(TransformationSet.SourceProjectionId, out Projection sourceProjection))
            {
                TransformationSet.SourceProjection = sourceProjection;
            }
#endif

            // Each lookup below swaps the object read from the file for the instance already held
            // by the unit when one with the same Id exists; if none exists, the object read from
            // the file stays in place.
#if OTHER_DOMAIN_VERSION
            Transformation transBessel = TransformationSet.Transformation;
#endif

            // The out argument overwrites transBessel even when the lookup fails, so the
            // assignment is made only inside the success branch.
#if OTHER_DOMAIN_VERSION
            if (unit.TryGetOperand(transBessel.Id, out transBessel))
            {
                TransformationSet.Transformation = transBessel;
            }
#endif

            // Only approximate sets carry an approximative transformation, so other kinds leave
            // that member untouched and never look up its Id.
            if (TransformationSet.TransformationSetKind == TransformationSetKind.Approximate)
            {
#if OTHER_DOMAIN_VERSION
                Transformation approximateTransformation = TransformationSet.ApproximativeTransformation;
#endif

#if OTHER_DOMAIN_VERSION
                if (unit.TryGetOperand(approximateTransformation.Id, out approximateTransformation))
                {
                    TransformationSet.ApproximativeTransformation = approximateTransformation;
                }
#endif
            }

            // Only a two-step transformation whose source ellipsoid manipulation is a conversion
            // holds its own distinct ellipsoid, which also has to be swapped for the stored
            // catalog instance.
#if OTHER_DOMAIN_VERSION
            if ((TransformationSet.Transformation is ITwostep twotransBessel) && (twotransBessel.SourceEllipsoidManipulation is
                                                                                  ConversionEllipsoidManipulation conversionEllipsoidManipulation))
            {
                Ellipsoid distinctEllipsoid = conversionEllipsoidManipulation.DistinctEllipsoid;

                if (unit.TryGetOperand(distinctEllipsoid.Id, out distinctEllipsoid))
                {
                    conversionEllipsoidManipulation.DistinctEllipsoid = distinctEllipsoid;
                }

                if (TransformationSet.TransformationSetKind == TransformationSetKind.Approximate)
                {
                    Transformation approximativeDistinctEllipsiodTransformation = conversionEllipsoidManipulation.ApproximativeDistinctEllipsiodTransformation;

                    if (unit.TryGetOperand(approximativeDistinctEllipsiodTransformation.Id, out approximativeDistinctEllipsiodTransformation))
                    {
                        conversionEllipsoidManipulation.ApproximativeDistinctEllipsiodTransformation = approximativeDistinctEllipsiodTransformation;
                    }
                }
            }
#endif

            Ellipsoid targetEllipsoid;

#if OTHER_DOMAIN_VERSION
            if (unit.TryGetOperand(TransformationSet.TargetEllipsoidId, out targetEllipsoid))
            {
                TransformationSet.TargetEllipsoid = targetEllipsoid;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (unit.TryGetOperand(TransformationSet.TargetProjectionId, out Projection targetProjection))
            {
                TransformationSet.TargetProjection = targetProjection;
            }
#endif

            // These run after all operands are resolved, so they see the catalog instances rather
            // than the ones read from the file.
            PutCSCSModel(unit);
            PutGeoidModel(unit);
        }

        /// <summary>
        ///     Creates the customized projection parameters.
        /// </summary>
        /// <param name="fcProjection">The projection values.</param>
        /// <returns> The ProjectionParam.</returns>
        private static ProjectionParam CreateCustomizedProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var customized = new Customized();
            // Stays empty when the key is absent, and the string.IsNullOrEmpty check below then
            // skips the fallback parse.
            var projectionKindAsString = string.Empty;

            foreach (KeyValuePair<string, string> x in fcProjection)
            {
                switch (x.Key)
                {
                    case "typeAsString":
                        projectionKindAsString = x.Value;

                        break;

                    case "Kind":
                        customized.ProjectionKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseCustomizedProjectionKind(x.Value);

                        break;
                }
            }

            // A value under "Kind" wins over "typeAsString", whatever order the keys arrive in;
            // the type string is parsed only when "Kind" is missing or parses to Unknown.
            if ((customized.ProjectionKind == CustomizedProjectionKind.Unknown) && !string.IsNullOrEmpty(projectionKindAsString))
            {
                customized.ProjectionKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseCustomizedProjectionKind(projectionKindAsString);
            }

            return customized;
        }

        /// <summary>
        ///     Creates the UTM projection parameters.
        /// </summary>
        /// <param name="fcProjection">The projection values.</param>
        /// <returns> The ProjectionParam.</returns>
        private static ProjectionParam CreateUtmProjectionParameters(
            Dictionary<string, string> fcProjection)
        {
            var utm = new Utm();

            foreach (KeyValuePair<string, string> x in fcProjection)
            {
                switch (x.Key)
                {
                    case "Hemisphere":
                        utm.Hemisphere = Alrinor.Sprout.Data.LandXml.Conversion.ParseHemisphere(x.Value);

                        break;

                    case "ZoneNumber":
                        utm.ZoneNumber =
                            int.Parse(
                                x.Value,
                                CultureInfo.InvariantCulture);

                        break;
                }
            }

            return utm;
        }

        /// <summary>
        ///     Creates the affine2 d transformation parameters.
        /// </summary>
        /// <param name="fcTransformation">The transformation values.</param>
        /// <returns>
        ///     The TransformationParam.
        /// </returns>
        private TransformationParam CreateAffine2DTransformationParameters(Dictionary<string, string> fcTransformation)
        {
            var affine2d = new Affine2D();
            double aX = 0;
            double aY = 0;
            double aZ = 0;
            double bX = 0;
            double bY = 0;
            double bZ = 0;
            double baryCentreUpwards = 0;
            double baryCentreRightwards = 0;

            foreach (KeyValuePair<string, string> x in fcTransformation)
            {
                switch (x.Key)
                {
                    case "AX":
                        // Parsing uses the invariant culture, so the decimal separator must be a
                        // period whatever the machine locale; text that is not a number throws a
                        // FormatException.
                        aX = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "AY":
                        aY = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "AZ":
                        aZ = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "BX":
                        bX = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "BY":
                        bY = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "BZ":
                        bZ = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;
                    case "BaryCentreUpwards":
                        baryCentreUpwards = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "BaryCentreRightwards":
                        baryCentreRightwards = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                }
            }

            // Upwards comes first and rightwards second. For example, BaryCentreUpwards "100" and
            // BaryCentreRightwards "200" become (100, 200), each converted to distance.
            affine2d.Barycentre = new Vector2D(baryCentreUpwards, baryCentreRightwards);

            affine2d.A = new Vector3D(
                aX,
                aY,
                aZ);

            affine2d.B = new Vector3D(
                bX,
                bY,
                bZ);

            return affine2d;
        }

        /// <summary>
        ///     Creates the affine collocation3 d transformation parameters.
        /// </summary>
        /// <param name="fcTransformation">The transformation values.</param>
        /// <returns>
        ///     The TransformationParam.
        /// </returns>
        private TransformationParam CreateAffineCollocation3DTransformationParameters(Dictionary<string, string> fcTransformation)
        {
            var affineCollocation3D = new AffineCollocation3D();
            double a11 = 0;
            double a12 = 0;
            double a21 = 0;
            double a22 = 0;
            double aY = 0;
            double aZ = 0;
            double baryCentreUpwards = 0;
            double baryCentreRightwards = 0;
            double baryCentreHeight = 0;

            foreach (KeyValuePair<string, string> x in fcTransformation)
            {
                switch (x.Key)
                {
                    case "A11":
                        a11 = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "A12":
                        a12 = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "A21":
                        a21 = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "A22":
                        a22 = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "AY":
                        aY = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "AZ":
                        aZ = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;
                    case "Longitude":
                        affineCollocation3D.Lambda0 = double.Parse(x.Value, CultureInfo.InvariantCulture).ToLongitude(LatLongAngularUnit);

                        break;

                    case "Latitude":
                        affineCollocation3D.Phi0 = double.Parse(x.Value, CultureInfo.InvariantCulture).ToLatitude(LatLongAngularUnit);

                        break;

                    case "BaryCentreUpwards":
                        baryCentreUpwards = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "BaryCentreRightwards":
                        baryCentreRightwards = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;

                    case "BaryCentreHeight":
                        baryCentreHeight = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;
                    case "CharacteristicDistance":
                        affineCollocation3D.CharacteristicDistance = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "SigPosition":
                        affineCollocation3D.SigPosition = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "SigHeight":
                        affineCollocation3D.SigHeight = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "ObservationCount":
                        affineCollocation3D.ObservationCount = int.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "PositionCount":
                        affineCollocation3D.PositionCount = int.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;
                    case "HeightKind":
                        affineCollocation3D.HeightKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseHeightKind(x.Value);

                        break;
                }
            }

            // Here the barycentre is kept as a 3D translation in the order upwards, rightwards,
            // height.
            affineCollocation3D.Translation = new Vector3D(baryCentreUpwards, baryCentreRightwards, baryCentreHeight);

            // The third column is always zero. Reading the nine arguments in rows, A11 and A12
            // make the first row, A21 and A22 the second, and AY and AZ the third; for example,
            // A11=1, A12=2, A21=3, A22=4, AY=5, AZ=6 gives rows (1,2,0), (3,4,0), (5,6,0).
            affineCollocation3D.A = new Matrix3D(a11, a12, 0, a21, a22, 0, aY, aZ, 0);

            return affineCollocation3D;
        }

        /// <summary>
        ///     Creates the approximate1 d transformation parameters.
        /// </summary>
        /// <param name="fcTransformation">The transformation values.</param>
        /// <returns> The TransformationParam.</returns>
        private TransformationParam CreateApprox1DTransformationParameters(Dictionary<string, string> fcTransformation)
        {
            var approximate1D = new Approx1D();
            double baryCentreUpwards = 0;
            double baryCentreRightwards = 0;

            foreach (KeyValuePair<string, string> x in fcTransformation)
            {
                switch (x.Key)
                {
                    case "A":
                        approximate1D.A = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "B":
                        approximate1D.B = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;

                    case "C":
                        approximate1D.C = double.Parse(x.Value, CultureInfo.InvariantCulture);

                        break;
                    case "BaryCentreUpwards":
                        baryCentreUpwards = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "BaryCentreRightwards":
                        baryCentreRightwards = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;
                    case "HeightKind":
                        approximate1D.HeightKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseHeightKind(x.Value);

                        break;
                }
            }

            approximate1D.Barycentre = new Vector2D(baryCentreUpwards, baryCentreRightwards);

            return approximate1D;
        }

        /// <summary>
        ///     Creates the cassini soldner projection parameters.
        /// </summary>
        /// <param name="fcProjection">The projection values.</param>
        /// <returns> The ProjectionParam.</returns>
        private ProjectionParam CreateCassiniSoldnerProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var cassiniSoldner = new CassiniSoldner();

            foreach (KeyValuePair<string, string> x in fcProjection)
            {
                switch (x.Key)
                {
                    case "FalseEasting":
                        cassiniSoldner.FalseE = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "FalseNorthing":
                        cassiniSoldner.FalseN = double.Parse(x.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "Latitude":
                        cassiniSoldner.Phi0 = double.Parse(x.Value, CultureInfo.InvariantCulture).ToLatitude(LatLongAngularUnit);
                        break;

                    case "Longitude":
                        cassiniSoldner.Lambda0 = double.Parse(x.Value, CultureInfo.InvariantCulture).ToLongitude(LatLongAngularUnit);

                        break;
                }
            }

            return cassiniSoldner;
        }

        /// <summary>
        ///     Creates the double stereographic projection parameters.
        /// </summary>
        /// <param name="fcProjection">The projection values.</param>
        /// <returns> The ProjectionParam.</returns>
        private ProjectionParam CreateDoubleStereographicProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var doubleStereographic = new DoubleStereographic();

            foreach (KeyValuePair<string, string> x in fcProjection)
            {
                switch (x.Key)
                {
                    case "FalseEasting":
                        doubleStereographic.FalseE = double.Parse(
                            x.Value,
                            CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "FalseNorthing":
                        doubleStereographic.FalseN = double.Parse(
                            x.Value,
                            CultureInfo.InvariantCulture).ToDistance(LinearUnit);

                        break;

                    case "Latitude":
                        doubleStereographic.Phi0 = double.Parse(x.Value, CultureInfo.InvariantCulture).ToLatitude(LatLongAngularUnit);
                        break;

                    case "Longitude":
                        doubleStereographic.Lambda0 = double.Parse(x.Value, CultureInfo.InvariantCulture).ToLongitude(LatLongAngularUnit);

                        break;

                    case "Scale":
                        doubleStereographic.Scale =
                            double.Parse(
                                x.Value,
                                CultureInfo.InvariantCulture);

                        break;
                }
            }

            return doubleStereographic;
        }
    }
}

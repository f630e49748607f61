using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;

    namespace Alrinor.Sprout.Data.LandXml.Import
  {
    internal partial class LandXmlFileImport : LandXmlFile
  {

        #region MyClass Members

        private  void ProcessFeatureCode( CodeKind codeKind, KeyValuePair<string, string> featureCode
, ref CodeInstance codeInstance, ref CodeGroup codeGroup, ref Code code)
        {
            // Each call handles one attribute of a feature code, so the ref arguments carry the
            // partly built instance, group and code from one attribute to the next.
            switch (featureCode.Key)
            //...key is the attribute of featureCode, INPOID
            {
               
                case "INPOID":
                    // attribute value pair {Key, Value} eg. {INPOID, "1"}
                    if (codeInstance == null)
                    {
                        // The INPOID value serves both as the instance's code id and as the code's
                        // name, so both stay in step.
                        codeInstance = new CodeInstance(featureCode.Value, DataSource);
                    }
                    else
                    {
                        codeInstance.CodeId = featureCode.Value;
                    }
                    if (code == null)
                    {
                        code = new Code(featureCode.Value, codeKind);
                    }
                    else
                    {
                        code.Name = featureCode.Value;
                    }
                    if (codeGroup == null)
                    {
                        // A default group is created only so the code has somewhere to go; a later
                        // "Type" attribute renames it and drops its default status.
                        codeGroup = CodeGroup.CreateDefaultCodeGroup();
                    }
                    // The code is added on every INPOID, so an entry that repeats the key adds the
                    // same code to the group again.
                    codeGroup.Codes.Add(code);
                    break;
                case "INPODescription":
                case "name":
                    //object property: code description
                    if (code == null)
                    {
                        code = new Code() { CodeKind = codeKind };
                    }
                    code.Description = featureCode.Value;
                    break;
                case "Type":
                    // object property: differentiate code group name
                    if (codeGroup == null)
                    {
                        // The trim is done only when renaming an existing group, so a newly
                        // created group keeps any surrounding whitespace in its name.
                        codeGroup = new CodeGroup(featureCode.Value);
                    }
                    else
                    {
                        codeGroup.Name = featureCode.Value.Trim();
                        codeGroup.RemoveDefault();
                    }
                    break;
                // Empty and null keys are skipped so they never turn into attributes.
                case "<ignored-feature-key>":
                case null:
                case "":
                    break;
                
                default:
                    if (codeInstance == null)
                    {
                        codeInstance = new CodeInstance() { DataSource = DataSource };
                    }
                    if (codeInstance.Attributes == null)
                    {
                        codeInstance.Attributes = new Dictionary<string, object>();
                    }
                    // TryAdd keeps the first value when a key repeats on the instance, but the
                    // code below still gains one more CodeAttribute for every repeat.
                    codeInstance.Attributes.TryAdd(featureCode.Key, featureCode.Value);
                    if (code == null)
                    {
                        code = new Code() { CodeKind = codeKind };
                    }
                    code.Attributes.Add(new CodeAttribute(featureCode.Key));
                    break;
            }

           
        }

        #endregion

        #region protected properties
        protected Dictionary<string, CscsModel> CSCSModels
        {
            get
            {
                return bqd;
            }
        }
        protected Dictionary<string, Ellipsoid> Ellipsoids
        {
            get
            {
                return bqe;
            }
        }
        protected Dictionary<string, GeoidModel> GeoidModels
        {
            get
            {
                return bqf;
            }
        }
        protected Dictionary<string, Projection> Projections
        {
            get
            {
                return bqg;
            }
        }
        protected Dictionary<string, Transformation> Transformations
        {
            get
            {
                return bqh;
            }
        }
        protected TransformationSet TransformationSet
        {
            get
            {
                return bqi;
            }
            set
            {
                bqi = value;
            }
        }
        protected Dictionary<string, TransformationSet> TransformationSets
        {
            get
            {
                return bqj;
            }
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Throws ArgumentNullException when the set is null.
        /// </summary>
        protected static TransformationSetKind GetTransformationSetKind(TransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
#if OTHER_DOMAIN_VERSION
                throw new ArgumentNullException(Resources.Transformation_set_cannot_be_null);
#endif
            }
            // An explicitly set kind always wins. Otherwise the kind is inferred: no ellipsoid
            // gives None, a datum transformation with Twostep or Onestep parameters gives a local
            // kind, and anything else gives a global kind.
            if (transformationSet.TransformationSetKind != TransformationSetKind.None)
            {
                return transformationSet.TransformationSetKind;
            }
            if (transformationSet.Ellipsoid == null)
            {
                return TransformationSetKind.None;
            }
            ITransformationParam transformationParam = transformationSet.DatumTransformation?.TransformationParam;
            if (transformationParam != null)
            {
                if (transformationParam is ITwostep)
                {
                    return transformationSet.Projection != null ? TransformationSetKind.LocalEllipsoidalProjected :
                        TransformationSetKind.LocalEllipsoidalGeodetic;
                }
                else if (transformationParam is IOnestep)
                {
                    return transformationSet.Projection != null ? TransformationSetKind.LocalEllipsoidalProjected :
                             TransformationSetKind.LocalEllipsoidalGeodetic;
                }

            }
            // Without local datum parameters, having a projection gives GlobalEllipsoidal and
            // having none gives GlobalCartesian.
            return transformationSet.Projection != null ? TransformationSetKind.GlobalEllipsoidal :
                TransformationSetKind.GlobalCartesian;
        }

        protected TransformationSet CreateCoordinateSystem(Dictionary<string, string> fcDatumTransformation
            , Dictionary<string, object> fcProjectedTransformation, Dictionary<string, string> fcProjection
            , Dictionary<string, string> fcEllipsoid, Dictionary<string, string> fcGeoidModel
            , Dictionary<string, string> fcCSCSModel)
        {
            Ellipsoid ellipsoid = CreateEllipsoid(fcEllipsoid);
            Projection projection = CreateProjection(fcProjection);
            Transformation transformation = CreateTransformation(fcDatumTransformation);
            TransformationSet transformation_set = new TransformationSet
            {
                GeoidModel = Alrinor.Sprout.Data.LandXml.Conversion.CreateGeoidModel(fcGeoidModel),
                CscsModel = Alrinor.Sprout.Data.LandXml.Conversion.CreateCscsModel(fcCSCSModel)
            };
            if (fcProjectedTransformation == null)
            {
                transformation_set.Ellipsoid = ellipsoid;
                transformation_set.Projection = projection;
                transformation_set.DatumTransformation = transformation;
            }
            else
            {
                // Only the dictionary argument chooses the overload, so this call builds the
                // hybrid transformation and the plain datum transformation is not used on this
                // path; its descriptor is passed but ignored by that overload.
                Transformation projectedTransformation = CreateTransformation(fcDatumTransformation
                    , fcProjectedTransformation);
                if (projectedTransformation != null)
                {
                    // The ellipsoid is attached only when the transformation parameters are of
                    // type Twostep; otherwise the set keeps no ellipsoid, and the check below then
                    // rests on the projected transformation alone.
                    Twostep twostep = projectedTransformation.TransformationParam as Twostep;
                    if (twostep != null)
                    {
                        twostep.Ellipsoid = ellipsoid;
                        transformation_set.Ellipsoid = twostep.Ellipsoid;
                    }
                    transformation_set.ProjectedTransformation = projectedTransformation;
                }
            }
            // A set is returned only if it has a projected transformation, or an ellipsoid
            // together with a projection, geoid model or CSCS model. An ellipsoid with only a
            // datum transformation yields null.
            if (transformation_set.ProjectedTransformation != null || (transformation_set.Ellipsoid != null
                && (transformation_set.Projection != null || transformation_set.GeoidModel != null
                || transformation_set.CscsModel != null)))
            {
                return transformation_set;
            }
            return null;
        }

        protected Ellipsoid CreateEllipsoid(Dictionary<string, string> fcEllipsoid)
        {
            if (fcEllipsoid == null)
            {
                return null;
            }

            Ellipsoid ellipsoid = new Ellipsoid();
            foreach (KeyValuePair<string, string> FCEllipsoidAttribute in fcEllipsoid)
            {
                switch (FCEllipsoidAttribute.Key)
                {
                    case "name":
                        ellipsoid.Name = String.IsNullOrEmpty(FCEllipsoidAttribute.Value) ? Resources.New_Ellipsoid_Name : FCEllipsoidAttribute.Value;
                        break;
                    case "semiMajorAxis":
                        // Parsing uses the invariant culture so that a decimal point is read the
                        // same on every machine; a malformed value throws FormatException and
                        // aborts the ellipsoid.
                        ellipsoid.SemiMajorAxis = Double.Parse(FCEllipsoidAttribute.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "inverseFlattening":
                        // The file stores inverse flattening, so the reciprocal is taken; for
                        // example 298.257223563 gives a flattening of about 0.0033528. A value of
                        // zero gives infinity rather than an exception.
                        ellipsoid.Flattening = 1.0 / Double.Parse(FCEllipsoidAttribute.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
            // This also covers a descriptor that has no "name" key at all, which the switch never
            // reaches.
            if (String.IsNullOrEmpty(ellipsoid.Name))
            {
                ellipsoid.Name = Resources.New_Ellipsoid_Name;
            }

            return ellipsoid;
        }

        protected Projection CreateProjection(Dictionary<string, string> fcProjection)
        {
            if (fcProjection == null)
            {
                return null;
            }

            Projection projection = new Projection();
            foreach (KeyValuePair<string, string> FCProjectionAttribute in fcProjection)
            {
                switch (FCProjectionAttribute.Key)
                {
                    case "name":
                        projection.Name = String.IsNullOrEmpty(FCProjectionAttribute.Value) ? Resources.New_Projection_Name : FCProjectionAttribute.Value;
                        break;
                    case "auth:projectionType":
                        // The projection parameters are built from the whole descriptor, not only
                        // this attribute, so the parameter keys may come before or after the type
                        // key.
                        projection.ProjectionParam = CreateProjectionParameters(FCProjectionAttribute.Value, fcProjection);
                        break;
                }
            }
            if (String.IsNullOrEmpty(projection.Name))
            {
                projection.Name = Resources.New_Projection_Name;
            }
            // A projection whose type is missing or not recognised is discarded, even when it has
            // a name.
            if (projection.ProjectionParam != null)
            {
                return projection;
            }
            return null;
        }

        protected ProjectionParam CreateProjectionParameters(string projectionType, Dictionary<string, string> fcProjection)
        {
            if (fcProjection == null)
            {
                return null;
            }

            // The match is case-sensitive; both spellings of the transverse Mercator name map to
            // the same parameter builder.
            switch (projectionType)
            {
                case "TraverseMercator":
                case "Transverse_Mercator":
                    return CreateTraverseMercatorProjectionParameters(fcProjection);

                case "Utm":
                    return CreateUtmProjectionParameters(fcProjection);

                case "Lambert":
                    return CreateLambertProjectionParameters(fcProjection);

                case "ObliqueMercator":
                    return CreateObliqueMercatorProjectionParameters(fcProjection);

                case "CassiniSoldner":
                    return CreateCassiniSoldnerProjectionParameters(fcProjection);

                case "Mercator":
                    return CreateMercatorProjectionParameters(fcProjection);

                case "Lambert2SP":
                    return CreateLambert2ProjectionParameters(fcProjection);

                case "PolarStereographic":
                    return CreatePolarStereographicProjectionParameters(fcProjection);

                case "RSO":
                    return CreateRectifiedSkewedOrthometricProjectionParameters(fcProjection);

                case "DoubleStereographic":

                    return CreateDoubleStereographicProjectionParameters(fcProjection);

                case "<custom-projection-type-1>":
                case "<custom-projection-type-2>":
                    return CreateCustomizedProjectionParameters(fcProjection);

            }

            return null;

        }

        protected Transformation CreateTransformation(Dictionary<string, string> fcTransformation)
        {
            if (fcTransformation == null)
            {
                return null;
            }

            Transformation transformation = new Transformation();
            foreach (KeyValuePair<string, string> FCTransformationAttribute in fcTransformation)
            {
                switch (FCTransformationAttribute.Key)
                {
                    case "name":
                        transformation.Name = FCTransformationAttribute.Value;
                        break;
                    case "auth:transformationType":
                        transformation.TransformationParam = CreateTransformationParameters(FCTransformationAttribute.Value, fcTransformation);
                        break;
                }
            }

            // A missing or unrecognised "auth:transformationType" leaves TransformationParam null,
            // yet the transformation is still returned.
            return transformation;
        }

        protected Transformation CreateTransformation(Dictionary<string, object> fcTransformation)
        {
            if (fcTransformation == null)
            {
                return null;
            }
            Transformation transformation = new Transformation();
            // The hybrid parameter object is attached before the loop so that the "height",
            // "position" and "height_transformation" keys can fill it in whatever order the
            // dictionary yields them.
            Hybrid3D hybrid3D = new Hybrid3D();
            transformation.TransformationParam = hybrid3D;
            foreach (KeyValuePair<string, object> FCTransformationAttribute in fcTransformation)
            {
                switch (FCTransformationAttribute.Key)
                {
                    case "name":
                        transformation.Name = FCTransformationAttribute.Value.ToString();
                        break;
                    case "transformationType":
                        // The comparison is ordinal and case-sensitive, so "Hybrid" is rejected as
                        // well; a missing key is not checked and leaves the hybrid parameters in
                        // place.
                        if (!String.Equals(FCTransformationAttribute.Value.ToString(), "hybrid"))
                        {
                            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "tranformation should be 'hybrid' type")
                            , "auth:projectedTransformation transformationType");
                        }
                        break;
                    case "height":
                        hybrid3D.HeightKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseHeightKind(FCTransformationAttribute.Value.ToString());
                        break;
                    case "position":
                        // The value must be a string-to-string dictionary; any other type makes
                        // this cast throw InvalidCastException, and a null value makes the nested
                        // call return null, so reading TransformationParam then throws
                        // NullReferenceException.
                        hybrid3D.PositionTransformation = CreateTransformation(
                            (Dictionary<string, string>)FCTransformationAttribute.Value).TransformationParam;
                        break;
                    case "height_transformation":
                        hybrid3D.HeightTransformation = CreateTransformation(
                            (Dictionary<string, string>)FCTransformationAttribute.Value).TransformationParam;
                        break;

                }
            }
            return transformation;
        }

        protected TransformationParam CreateTransformationParameters(string transformationType, Dictionary<string, string> fcTransformation)
        {
            if (fcTransformation == null)
            {
                return null;
            }

            // An unknown type falls through and returns null rather than throwing.
            switch (transformationType)
            {
                case "Helmert3D":
                    return CreateHelmert3DTransformationParameters(fcTransformation);

                case "Helmert2D":
                    return CreateHelmert2DTransformationParameters(fcTransformation);

                case "Affine2D":
                    return CreateAffine2DTransformationParameters(fcTransformation);

                case "Approx1D":
                    return CreateApprox1DTransformationParameters(fcTransformation);

                case "AffineCollocation3D":
                    return CreateAffineCollocation3DTransformationParameters(fcTransformation);

                default:
                    break;
            }

            return null;
        }

        #endregion
    }
}

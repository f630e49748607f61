/*
 * Collects the const strings the LandXML export uses as feature property keys, with one private
 * class per kind of feature and a nested Properties class inside each. Being const, each value is
 * compiled into every place that uses it. Some texts recur across groups, such as name and
 * description, and the nesting separates them by group rather than by value. The two style values
 * are drawn from KeyStrings, so they match whatever those constants hold.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXmlFileExport
    {
        /// <summary>Feature property keys and projection classes of the coordinate-system features.</summary>
        private static class ProjectionInfo
        {
            /// <summary>
            /// Holds both the projection keys and, under the ProjectionClass prefix, the class
            /// names that go with the projectionClass key. All of them share one class, so the
            /// prefix is the only thing that tells a key from a value here.
            /// </summary>
            internal static class Properties
            {
                internal const string FalseEasting = "falseEasting";
                internal const string FalseNorthing = "falseNorthing";
                internal const string Hemisphere = "hemisphere";
                internal const string MeridianConvergence = "meridianConvergence";
                internal const string Name = "name";
                internal const string NorthCoordType = "northCoordType";
                internal const string NorthOrigin = "northOrigin";
                internal const string ParallelOne = "parallelOne";
                internal const string ParallelTwo = "parallelTwo";
                internal const string ProjectionAngle = "projectionAngle";
                internal const string ProjectionAngleType = "projectionAngleType";
                /// <summary>
                /// This is the key for the projection class itself. ProjectionClassAffine1D through
                /// ProjectionClassUtm below are the sixteen names defined here for it.
                /// </summary>
                internal const string ProjectionClass = "projectionClass";
                /// <summary>
                /// Class names are PascalCase while the keys are camelCase, so a class name and a
                /// key never have the same text.
                /// </summary>
                internal const string ProjectionClassAffine1D = "Affine1D";
                internal const string ProjectionClassAffine2D = "Affine2D";
                internal const string ProjectionClassAffineCollocation3D = "AffineCollocation3D";
                internal const string ProjectionClassCassini = "Cassini";
                internal const string ProjectionClassCustomized = "Customized";
                internal const string ProjectionClassDoubleStereo = "DoubleStereo";
                internal const string ProjectionClassHelmert2D = "Helmert2D";
                internal const string ProjectionClassHelmert3D = "Helmert3D";
                internal const string ProjectionClassLambert = "Lambert";
                /// <summary>
                /// This is a separate value from Lambert, not another spelling of it.
                /// </summary>
                internal const string ProjectionClassLambert2 = "Lambert2";
                internal const string ProjectionClassMercator = "Mercator";
                internal const string ProjectionClassOblique = "Oblique";
                internal const string ProjectionClassPolar = "Polar";
                internal const string ProjectionClassSkewOrthomorphic = "SkewOrthomorphic";
                internal const string ProjectionClassTransverse = "Transverse";
                internal const string ProjectionClassUtm = "Utm";
                internal const string ScaleFactor = "scaleFactor";
                internal const string ScaleReductionOption = "scaleReductionOption";
                internal const string TypCode = "typCode";
                internal const string ZoneNumber = "zoneNumber";
                internal const string ZoneWidth = "zoneWidth";
            }
        }

        /// <summary>Feature property keys of the transformation features.</summary>
        private static class TransformationInfo
        {
            /// <summary>
            /// The per-axis keys come in X, Y and Z triples for the central point, rotation angles,
            /// rotation origin, translation and the A and B vectors. The keys rotationAngle and
            /// scale stand alone beside them.
            /// </summary>
            internal static class Properties
            {
                internal const string CentralPointX = "centralPointX";
                internal const string CentralPointY = "centralPointY";
                internal const string CentralPointZ = "centralPointZ";
                internal const string CharacteristicDistance = "characteristicDistance";
                internal const string ObservationCount = "observationCount";
                /// <summary>
                /// The keys parameterA, parameterB and parameterC stand apart from the numbered
                /// parameterA1 to parameterA6, and parameterA is a different key from parameterA1.
                /// </summary>
                internal const string ParameterA = "parameterA";
                internal const string ParameterA1 = "parameterA1";
                internal const string ParameterA2 = "parameterA2";
                internal const string ParameterA3 = "parameterA3";
                internal const string ParameterA4 = "parameterA4";
                internal const string ParameterA5 = "parameterA5";
                internal const string ParameterA6 = "parameterA6";
                internal const string ParameterB = "parameterB";
                internal const string ParameterC = "parameterC";
                internal const string PositionCount = "positionCount";
                internal const string RotationAngle = "rotationAngle";
                internal const string RotationAngleX = "rotationAngleX";
                internal const string RotationAngleY = "rotationAngleY";
                internal const string RotationAngleZ = "rotationAngleZ";
                internal const string RotationOriginX = "rotationOriginX";
                internal const string RotationOriginY = "rotationOriginY";
                internal const string RotationOriginZ = "rotationOriginZ";
                internal const string Scale = "scale";
                internal const string StdDeviationHeight = "stdDeviationHeight";
                internal const string StdDeviationPosition = "stdDeviationPosition";
                internal const string TransformationType = "transformationType";
                internal const string TranslationX = "translationX";
                internal const string TranslationY = "translationY";
                internal const string TranslationZ = "translationZ";
                internal const string VectorAX = "vectorAX";
                internal const string VectorAY = "vectorAY";
                internal const string VectorAZ = "vectorAZ";
                internal const string VectorBX = "vectorBX";
                internal const string VectorBY = "vectorBY";
                internal const string VectorBZ = "vectorBZ";
            }
        }

        /// <summary>Feature property keys of the traverse features.</summary>
        private static class TraverseInfo
        {
            /// <summary>
            /// Name and Description hold the same texts as ProjectionInfo.Properties.Name and
            /// PointInfo.Properties.Description. Choosing one group over another changes only how
            /// the code reads, not the resulting string.
            /// </summary>
            internal static class Properties
            {
                internal const string AdjustmentMethod = "adjustmentMethod";
                internal const string AngularAdjustmentMethod = "angularAdjustmentMethod";
                internal const string ApplyComputedScale = "applyComputedScale";
                internal const string Description = "description";
                internal const string EndAzimuth = "endAzimuth";
                internal const string Height = "height";
                internal const string HeightAdjustmentMethod = "heightAdjustmentMethod";
                internal const string IsEndAzimuthEnabled = "isEndAzimuthEnabled";
                internal const string IsStartAzimuthEnabled = "isStartAzimuthEnabled";
                internal const string Name = "name";
                internal const string Role = "role";
                internal const string StartAzimuth = "startAzimuth";
                internal const string TraverseOperator = "traverseOperator";
                /// <summary>
                /// These are the axis keys for traverse coordinates, and the vertical value uses
                /// its own key, height, rather than a z key.
                /// </summary>
                internal const string X = "x";
                internal const string Y = "y";
            }
        }

        /// <summary>Feature property keys of the code features.</summary>
        private static class DomainObjectFeatureInfo
        {
            /// <summary>
            /// Only absoluteEpoch lacks the code prefix; the other three keys in this group all
            /// start with code.
            /// </summary>
            internal static class Properties
            {
                internal const string AbsoluteEpoch = "absoluteEpoch";
                internal const string CodeDescription = "codeDescription";
                internal const string CodeGroup = "codeGroup";
                internal const string CodeName = "codeName";
            }
        }

        /// <summary>Feature property keys of the point annotations.</summary>
        private static class PointInfo
        {
            /// <summary>
            /// The keys rawEasting and rawNorthing differ from the x and y keys of TraverseInfo, so
            /// point and traverse coordinate keys never share a string.
            /// </summary>
            internal static class Properties
            {
                internal const string Description = "description";
                internal const string FeatureCode = "featureCode";
                internal const string RawEasting = "rawEasting";
                internal const string RawNorthing = "rawNorthing";
            }
        }

        /// <summary>Feature property keys and values of the feature styles.</summary>
        private static class Styling
        {
            /// <summary>
            /// Only one value each is defined for strokeStyle and areaFillStyle, and floodColor,
            /// strokeColor and strokeThickness get no value constants here.
            /// </summary>
            internal static class Properties
            {
                internal const string AreaFillStyle = "areaFillStyle";
                internal const string FloodColor = "floodColor";
                internal const string StrokeColor = "strokeColor";
                internal const string StrokeStyle = "strokeStyle";
                internal const string StrokeThickness = "strokeThickness";
                internal static class StrokeStyles
                {
                    /// <summary>
                    /// A const can take its value only from another constant, so
                    /// KeyStrings.StrokeStyle_Solid must stay const for this line to compile. The
                    /// value is copied in at build time, not looked up when the code runs.
                    /// </summary>
                    internal const string SolidStroke = KeyStrings.StrokeStyle_Solid;
                }
                internal static class AreaFillStyles
                {
                    /// <summary>
                    /// This follows the same pattern as SolidStroke, drawing its value from
                    /// KeyStrings.Shading_Solid.
                    /// </summary>
                    internal const string Solid = KeyStrings.Shading_Solid;
                }
            }
        }

        /// <summary>Values written for boolean feature properties.</summary>
        private static class Constants
        {
            /// <summary>
            /// These are the lower-case XML Schema boolean texts. bool.ToString() gives True and
            /// False with a capital letter, which these constants avoid.
            /// </summary>
            internal static class XmlBooleans
            {
                internal const string TRUE = "true";
                internal const string FALSE = "false";
            }
        }
    }
}

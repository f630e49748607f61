namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Math.Units;

    internal partial class LandXmlFileImport
    {
        /// <summary>An angle read from the file (in the file's unit), in radians, unwrapped.</summary>
        protected static double NativeValue2GlobalValue(double value, AngularUnit unit) => value.ToRawAngle(unit);

        /// <summary>A length read from the file (in the file's unit), in meters.</summary>
        protected static double NativeValue2GlobalValue(double value, LinearUnit unit) => value.ToDistance(unit);
    }
}

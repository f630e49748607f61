/*
 * Bridges managed geomatics objects to native SDI structures. UnmanagedUnicodeString copies a
 * string into unmanaged memory and hands out a char pointer. NativeBuffer releases a native
 * buffer. marshal_context disposes every IDisposable it has collected when it is itself disposed.
 * TiffImpl exposes the static Tiff operations through the ITiff contract, and Assembly.Initialize
 * registers one instance of it. Conversion writes managed values into caller-supplied native
 * structures through Module1 setters, skipping NaN inputs, and maps managed enums to SDI enum
 * values with a fallback for unmapped members.
 */
using SDI;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr
{
    internal struct _detail_class {
        /// <summary>
        /// _safe_true and _safe_false differ in nullness: the first refers to dummy_string, and the
        /// second is null.
        /// </summary>
        public static string _safe_true = _detail_class.dummy_struct.dummy_string;

        public static string _safe_false = null;

        public struct dummy_struct
        {
            public static readonly string dummy_string = "";
        }
    }
}

namespace msclr.interop
{
    internal class context_node_base {
        public context_node_base() {
        }

        /// <summary>
        /// Static and initialised to true, so every derived node type shares this one value.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    internal class NativeBuffer : context_node_base, IDisposable {

        /// <summary>
        /// The class never assigns this pointer; it is only read when the buffer is released.
        /// </summary>
        private unsafe sbyte* _ptr;

        private unsafe void free_buffer() {
            Module1.DeleteNative((void*)this._ptr);
        }

        private unsafe void finalize_buffer() {
            Module1.DeleteNative((void*)this._ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
            bool flag = A_0;
            if (flag) {
                Module1.DeleteNative((void*)this._ptr);
            }
            else {
                this.finalize_buffer();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            // Runs after the release and tells the runtime not to finalize this object afterwards.
            GC.SuppressFinalize(this);
        }
    }

    internal class UnmanagedUnicodeString : context_node_base, IDisposable {

        private IntPtr _ip;

        /// <summary>
        /// Copies _from_object into unmanaged UTF-16 memory and writes its address through
        /// _to_object. The caller's pointer stays usable until this object frees the block. A null
        /// string yields IntPtr.Zero.
        /// </summary>
        public unsafe UnmanagedUnicodeString(char** _to_object, string _from_object) {
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)this._ip.ToPointer();
        }

        private void ansi_string_to_ansi_free() {
            this._free();
        }

        private void _free() {
            // Frees only a non-zero handle, so an instance built from a null string releases
            // nothing.
            bool flag = this._ip != IntPtr.Zero;
            if (flag) {
                Marshal.FreeHGlobal(this._ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
            // Either value of the flag frees the same block, so the argument does not change the
            // outcome.
            bool flag = A_0;
            if (flag) {
                this._free();
            } else {
                this._free();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Collects objects whose lifetime ends with the context. The list is readable within the
    /// assembly, so callers add their nodes to it directly.
    /// </summary>
    internal class marshal_context : IDisposable {

        /// <summary>
        /// Keeps items in insertion order. Items that are not IDisposable may be added but are
        /// passed over during cleanup.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context() {
        }

        /// <summary>
        /// Disposes items from first to last. With an empty list the first MoveNext returns false
        /// and nothing runs. The list is not cleared, so the items stay referenced after cleanup.
        /// </summary>
        private void marshal_context_free() {
            using (LinkedList<object>.Enumerator enumerator = this._clean_up_list.GetEnumerator()) {
                bool flag = enumerator.MoveNext();
                if (flag) {
                    do {
                        // The as cast yields null for entries that are not disposable, and these
                        // are skipped.
                        IDisposable disposable = enumerator.Current as IDisposable;
                        bool flag2 = disposable != null;
                        if (flag2) {
                            // An exception thrown here is not caught, so the items after it are
                            // not disposed.
                            disposable.Dispose();
                        }
                    } while (enumerator.MoveNext());
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
            bool flag = A_0;
            // Only the disposing path walks the list; with false nothing happens.
            if (flag) {
                marshal_context_free();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class ContextNodeOne {
            public ContextNodeOne() {
            }
        }

        public class ContextNodeTwo {
            public ContextNodeTwo() {
            }
        }
    }
}

namespace Alrinor.Sprout.Geomatics.Imaging
{
    /// <summary>
    /// Represents a class to assembly some <code>TIF</code> functionalities.
    /// </summary>
    sealed class TiffImpl : Geomatics.Contracts.Imaging.ITiff
    {
        /// <summary>
        /// Every member forwards its arguments unchanged to the Tiff method of the same name, so
        /// this class adds no checks or state.
        /// </summary>
        public void Compress(string filename, Dom.Data.TiffCompressionKind compressionKind)
        {
            Tiff.Compress(filename, compressionKind);
        }

        public void SaveAsGeoTiff(string filename, Dom.Data.TiffCompressionKind compressionKind, Sprout.Math.Vector2D shift, Sprout.Math.Vector2D skew, Sprout.Math.Vector2D scale)
        {
            Tiff.SaveAsGeoTiff(filename, compressionKind, shift, skew, scale);
        }

        public void SaveAsDEM(string filename, Dom.Data.TiffCompressionKind compressionKind, Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider transformationSetProvider, Dom.IDataSource dataSource, Geometry.Contracts.IContainsIndexedFaces mesh, Dom.Data.ImageExportOptions.ImageFormat imageFormat, Dom.GeodeticDatumKind geodeticDatum, double demSampling, Sprout.Math.Units.LinearUnit distanceUnit)
        {
            Tiff.SaveAsDEM(filename, compressionKind, transformationSetProvider, dataSource, mesh, imageFormat, geodeticDatum, demSampling, distanceUnit);
        }

        public void ReadGeoTransformParameters(string filename, out Sprout.Math.Vector2D shift, out Sprout.Math.Vector2D skew, out Sprout.Math.Vector2D scale)
        {
            // Results reach the caller only through the out parameters filled by Tiff.
            Tiff.ReadGeoTransformParameters(filename, out shift, out skew, out scale);
        }
    }

    /// <summary>
    /// Represents the geomatics imaging module assembly.
    /// </summary>
    public class Assembly
    {
        /// <summary>
        /// Initializes the <code>Alrinor.Sprout.Geomatics.Imaging</code> assembly with all providers.
        /// </summary>
        public static void Initialize()
        {
            // Reads whichever provider is current at call time, so Initialize must run after that
            // provider exists.
            var locator = Sprout.Core.Modularity.ServiceProvider.Current;

            // One stateless TiffImpl instance is registered and serves every consumer of ITiff.
            var tiff = new TiffImpl();
            locator.RegisterExport<Contracts.Imaging.ITiff>(tiff);
        }

        /// <summary>
        /// If needed does something before the application shutdown like provider unregistration or other cleanup
        /// </summary>
        public static void Uninitialize()
        {
        }

    }

    /// <summary>
    /// Contains methods that convert Sprout types to SDI structures.
    /// </summary>
    static partial class Conversion
    {
        static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Converts a <see cref="Dom.Imaging.ICameraCalibration"/> instance to a <code>SDI::ImgCameraInfoC</code> instance.
        /// </summary>
        /// <param name="cameraCalibration">
        /// The <see cref="Dom.Imaging.ICameraCalibration"/> instance to convert.
        /// </param>
        /// <param name="sdiCameraInfo">
        /// A pointer to the created native <code>SDI::ImgCameraInfoC</code> instance.
        /// </param>
        /// <returns>
        /// <code>true</code> if the conversion is successful; otherwise <code>false</code>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static internal unsafe bool ToCameraInfo(Dom.Imaging.ICameraCalibration cameraCalibration, ImgCameraInfoC* sdiCameraInfo)
        {

            // A null calibration leaves the native structure untouched and returns false. Every
            // other path returns true, because the setters report nothing back.
            if (cameraCalibration == null) return false;

            // A NaN value counts as absent and is skipped, which leaves the matching native field
            // as it already was.
            if (!double.IsNaN(cameraCalibration.XPixelSize))
            {
                Module1.SetCameraPixelSizeX(sdiCameraInfo, cameraCalibration.XPixelSize);
            }
            if (!double.IsNaN(cameraCalibration.YPixelScale))
            {
                Module1.SetCameraPixelSizeY(sdiCameraInfo, cameraCalibration.YPixelScale);
            }
            if (!double.IsNaN(cameraCalibration.Height))
            {
                // The cast to ushort drops the fraction, so 2047.9 becomes 2047. The target type
                // holds only 0 to 65535.
                Module1.SetCameraImageHeight(sdiCameraInfo, (ushort)cameraCalibration.Height);
            }
            if (!double.IsNaN(cameraCalibration.Width))
            {
                Module1.SetCameraImageWidth(sdiCameraInfo, (ushort)cameraCalibration.Width);
            }

            // Any non-null exterior orientation sets the orientation status. None of its values
            // are copied here.
            if (cameraCalibration.ExteriorOrientation != null)
            {
                Module1.SetCameraStatus(sdiCameraInfo, ImgCameraInfoC.CalibrationStatusT.ORIENTATION_STATUS);
            }

            // K1 and K2 are written only as a pair: if either is NaN, neither is set and the
            // distortion status is not applied. When an exterior orientation is also present,
            // SetCameraStatus is called twice, with the orientation status first.
            if (!(double.IsNaN(cameraCalibration.K1) || double.IsNaN(cameraCalibration.K2)))
            {
                Module1.SetCameraK1(sdiCameraInfo, cameraCalibration.K1);
                Module1.SetCameraK2(sdiCameraInfo, cameraCalibration.K2);
                Module1.SetCameraStatus(sdiCameraInfo, ImgCameraInfoC.CalibrationStatusT.DISTORTION_STATUS);
            }

            return true;
        }

        /// <summary>
        /// Converts an <see cref="Dom.Imaging.IChipWindow"/> instance to a <code>SDI::ImgChipWindowInfoC</code> instance.
        /// </summary>
        /// <param name="chipWindow">
        /// The <see cref="Dom.Imaging.IChipWindow"/> instance to convert.
        /// </param>
        /// <param name="sdiChipWindowInfo">
        /// A pointer to the created native <code>SDI::ImgChipWindowInfoC</code> instance.
        /// </param>
        /// <returns>
        /// <code>true</code> if the conversion is successful; otherwise <code>false</code>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static internal unsafe bool ToChipWindowInfo(Dom.Imaging.IChipWindow chipWindow, ImgChipWindowInfoC* sdiChipWindowInfo)
        {

            // Returns false for null without writing to the native structure.
            if (chipWindow == null) return false;

            // When Position reports IsNaN, neither origin is written; otherwise X and Y are still
            // checked one at a time.
            if (!chipWindow.Position.IsNaN)
            {
                if (!double.IsNaN(chipWindow.Position.X))
                {
                    Module1.SetChipWindowXOrigin(sdiChipWindowInfo, chipWindow.Position.X);
                }
                if (!double.IsNaN(chipWindow.Position.Y))
                {
                    Module1.SetChipWindowYOrigin(sdiChipWindowInfo, chipWindow.Position.Y);
                }
            }
            // Width and height become the X and Y sizes and do not depend on the position check.
            if (!double.IsNaN(chipWindow.Width))
            {
                Module1.SetChipWindowXSize(sdiChipWindowInfo, chipWindow.Width);
            }

            if (!double.IsNaN(chipWindow.Height))
            {
                Module1.SetChipWindowYSize(sdiChipWindowInfo, chipWindow.Height);
            }

            return true;
        }

        /// <summary>
        /// Converts a <see cref="Dom.IPosition"/> instance to a <code>SDI::CoordinatePointC</code> instance.
        /// </summary>
        /// <param name="position">
        /// The <see cref="Dom.IPosition"/> instance to convert.
        /// </param>
        /// <param name="coordinatePointN">
        /// A pointer to the created native <code>SDI::CoordinatePointC</code> instance.
        /// </param>
        /// <returns>
        /// <code>true</code> if the conversion is successful; otherwise <code>false</code>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Just a helper method.")]
        [return: MarshalAs(UnmanagedType.U1)]
        static internal unsafe bool ToCoordinatePoint(Dom.IPosition position, CoordinatePointC* coordinatePointN)
        {

            // Returns false for null before any cast is attempted.
            if (position == null) return false;

            // The position must implement IPoint2 and IPoint3. If it lacks IPoint2, the first cast
            // throws InvalidCastException before anything is written. If it has IPoint2 but lacks
            // IPoint3, X and Y are written before the cast for Z throws.
            Module1.SetPointX(coordinatePointN, ((Geometry.Contracts.IPoint2)position).GetX());
            Module1.SetPointY(coordinatePointN, ((Geometry.Contracts.IPoint2)position).GetY());
            Module1.SetPointZ(coordinatePointN, ((Geometry.Contracts.IPoint3)position).GetZ());

            return true;
        }

        /// <summary>
        /// Converts a <see cref="Dom.IPosition"/> instance to a <code>SDI::CoordinateReferenceSystemC</code> instance.
        /// </summary>
        /// <param name="position">
        /// The <see cref="Dom.IPosition"/> instance to convert.
        /// </param>
        /// <param name="crsN">
        /// A pointer to the created native <code>SDI::CoordinateReferenceSystemC</code> instance.
        /// </param>
        /// <returns>
        /// <code>true</code> if the conversion is successful; otherwise <code>false</code>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Just a helper method.")]
        [return: MarshalAs(UnmanagedType.U1)]
        static internal unsafe bool ToCoordinateReferenceSystem(Dom.IPosition position, CoordinateReferenceSystemC* crsN)
        {

            if (position == null) return false;

            // Converts the position's CRS through the overload that takes a CRS, and that call's
            // result becomes the return value.
            var result = ToCoordinateReferenceSystem(position.CRS, crsN);

            // Runs only after a successful CRS conversion, so this is the last kind written here.
            // A position without XY ends up as a measurement frame whatever kind its CRS gave.
            if (result && !Dom.PositionExtensions.HasXY(position))
            {
                Module1.SetCoordSystemKind(crsN, CoordinateReferenceSystemC.CoordSystemKindT.SCoordSystemKindMeasurementFrame);
            }

            return result;
        }


        /// <summary>
        /// Converts a <see cref="Dom.Imaging.IInteriorOrientation"/> instance to a <code>SDI::ImgInteriorOrientationC</code> instance.
        /// </summary>
        /// <param name="interiorOrientation">
        /// The <see cref="Dom.Imaging.IInteriorOrientation"/> instance to convert.
        /// </param>
        /// <param name="sdiInteriorOrientation">
        /// A pointer to the created native <code>SDI::ImgInteriorOrientationC</code> instance.
        /// </param>
        /// <returns>
        /// <code>true</code> if the conversion is successful; otherwise <code>false</code>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static internal unsafe bool ToInteriorOrientation(Dom.Imaging.IInteriorOrientation interiorOrientation, ImgInteriorOrientationC* sdiInteriorOrientation)
        {

            // Unlike the other converters, a null input still writes a status to the native
            // structure, the unknown one, before returning false.
            if (interiorOrientation == null)
            {
                Module1.SetInteriorStatus(sdiInteriorOrientation, ImgInteriorOrientationC.InteriorOrientationStatusT.SInteriorOrientationStatusUnknown);
                return false;
            }
            else
            {
                // A non-null orientation gets this status before any field is copied, and no other
                // status is set afterwards.
                Module1.SetInteriorStatus(sdiInteriorOrientation, ImgInteriorOrientationC.InteriorOrientationStatusT.SInteriorOrientationStatusExceeded);
            }

            // Principal point and crosshair follow the same rule: skipped as a whole when the
            // point reports IsNaN, otherwise each coordinate is checked separately.
            if (!interiorOrientation.PrincipalPoint.IsNaN)
            {
                if (!double.IsNaN(interiorOrientation.PrincipalPoint.X))
                {
                    Module1.SetInteriorPrincipalPointX(sdiInteriorOrientation, interiorOrientation.PrincipalPoint.X);
                }
                if (!double.IsNaN(interiorOrientation.PrincipalPoint.Y))
                {
                    Module1.SetInteriorPrincipalPointY(sdiInteriorOrientation, interiorOrientation.PrincipalPoint.Y);
                }
            }
            if (!interiorOrientation.CrossHair.IsNaN)
            {
                if (!double.IsNaN(interiorOrientation.CrossHair.X))
                {
                    Module1.SetInteriorCrosshairX(sdiInteriorOrientation, interiorOrientation.CrossHair.X);
                }
                if (!double.IsNaN(interiorOrientation.CrossHair.Y))
                {
                    Module1.SetInteriorCrosshairY(sdiInteriorOrientation, interiorOrientation.CrossHair.Y);
                }
            }
            // A NaN focal length leaves the native focal length unchanged.
            if (!double.IsNaN(interiorOrientation.FocalLength))
            {
                Module1.SetInteriorFocalLength(sdiInteriorOrientation, interiorOrientation.FocalLength);
            }

            return true;
        }

        /// <summary>
        /// Converts a <see cref="Dom.CoordinateSystemKind"/> value to a <code>SDI::CoordinateReferenceSystemC.CoordSystemKindT</code> value.
        /// </summary>
        /// <param name="systemKind">
        /// The <see cref="Dom.CoordinateSystemKind"/> value to convert.
        /// </param>
        static internal CoordinateReferenceSystemC.CoordSystemKindT ToSystemKind(Dom.CoordinateSystemKind systemKind)
        {
            // Maps each known kind one to one. Any other value, including an undefined integer
            // cast to the enum, falls back to unknown.
            switch (systemKind)
            {
                case Dom.CoordinateSystemKind.Unknown:
                    return CoordinateReferenceSystemC.CoordSystemKindT.SCoordSystemKindUnknown;
                case Dom.CoordinateSystemKind.Geographic:
                    return CoordinateReferenceSystemC.CoordSystemKindT.SCoordSystemKindGeographic;
                case Dom.CoordinateSystemKind.Cartesian:
                    return CoordinateReferenceSystemC.CoordSystemKindT.SCoordSystemKindCartesian;
                case Dom.CoordinateSystemKind.MapReferenceSystem:
                    return CoordinateReferenceSystemC.CoordSystemKindT.SCoordSystemKindMapReference;
                case Dom.CoordinateSystemKind.MeasurementFrame:
                    return CoordinateReferenceSystemC.CoordSystemKindT.SCoordSystemKindMeasurementFrame;
            }
            return CoordinateReferenceSystemC.CoordSystemKindT.SCoordSystemKindUnknown;
        }

        /// <summary>
        /// Converts a <see cref="Dom.GeodeticDatumKind"/> value to a <code>SDI::CoordinateReferenceSystemC.GeodeticDatumKindT</code> value.
        /// </summary>
        /// <param name="datumKind">
        /// The <see cref="Dom.GeodeticDatumKind"/> value to convert.
        /// </param>
        static internal CoordinateReferenceSystemC.GeodeticDatumKindT ToDatumKind(Dom.GeodeticDatumKind datumKind)
        {
            // Only three datums have native counterparts; every other datum becomes the internal
            // datum kind.
            switch (datumKind)
            {
                case Dom.GeodeticDatumKind.Wgs84:
                    return CoordinateReferenceSystemC.GeodeticDatumKindT.SGeodeticDatumKindWGS84;
                case Dom.GeodeticDatumKind.SwissLV03:
                    return CoordinateReferenceSystemC.GeodeticDatumKindT.SGeodeticDatumKindSwissLV03;
                case Dom.GeodeticDatumKind.SwissLV95:
                    return CoordinateReferenceSystemC.GeodeticDatumKindT.SGeodeticDatumKindSwissLV95;
            }
            return CoordinateReferenceSystemC.GeodeticDatumKindT.SGeodeticDatumKindInternal;
        }

        /// <summary>
        /// Converts a <see cref="Dom.HeightKind"/> value to a <code>SDI::CoordinateReferenceSystemC.HeightKindT</code> value.
        /// </summary>
        /// <param name="heightKind">
        /// The <see cref="Dom.HeightKind"/> value to convert.
        /// </param>
        static internal CoordinateReferenceSystemC.HeightKindT ToHeightKind(Dom.HeightKind heightKind)
        {
            // Unmapped values fall back to ellipsoidal, the same as the Ellipsoidal case, so the
            // result alone cannot tell them apart.
            switch (heightKind)
            {
                case Dom.HeightKind.Ellipsoidal:
                    return CoordinateReferenceSystemC.HeightKindT.SHeightKindEllipsoidal;
                case Dom.HeightKind.Orthometric:
                    return CoordinateReferenceSystemC.HeightKindT.SHeightKindOrthometric;
                case Dom.HeightKind.Geoid:
                    return CoordinateReferenceSystemC.HeightKindT.SHeightKindGeoid;
            }
            return CoordinateReferenceSystemC.HeightKindT.SHeightKindEllipsoidal;
        }

        /// <summary>
        /// Converts a <see cref="Dom.Imaging.IExteriorOrientation"/> instance to a <code>SDI::ImgExteriorOrientationC</code> instance.
        /// </summary>
        /// <param name="exteriorOrientation">
        /// The <see cref="Dom.Imaging.IExteriorOrientation"/> instance to convert.
        /// </param>
        /// <param name="sdiExteriorOrientation">
        /// A pointer to the created native <code>SDI::ImgExteriorOrientationC</code> instance.
        /// </param>
        /// <returns>
        /// <code>true</code> if the conversion is successful; otherwise <code>false</code>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static internal unsafe bool ToExteriorOrientation(Dom.Imaging.IExteriorOrientation exteriorOrientation, ImgExteriorOrientationC* sdiExteriorOrientation)
        {

            // Returns false for null without writing to the native structure.
            if (exteriorOrientation == null) return false;

            // The principal point's coordinates are written only when the point as a whole is not
            // NaN, and each of X, Y and Z is checked on its own.
            if (!exteriorOrientation.PrincipalPoint.IsNaN)
            {
                if (!double.IsNaN(exteriorOrientation.PrincipalPoint.X))
                {
                    Module1.SetExteriorPointX(sdiExteriorOrientation, exteriorOrientation.PrincipalPoint.X);
                }
                if (!double.IsNaN(exteriorOrientation.PrincipalPoint.Y))
                {
                    Module1.SetExteriorPointY(sdiExteriorOrientation, exteriorOrientation.PrincipalPoint.Y);
                }
                if (!double.IsNaN(exteriorOrientation.PrincipalPoint.Z))
                {
                    Module1.SetExteriorPointZ(sdiExteriorOrientation, exteriorOrientation.PrincipalPoint.Z);
                }
            }
            // Each angle is written only when it is a number; a NaN angle leaves the native value
            // unchanged.
            if (!double.IsNaN(exteriorOrientation.Phi))
            {
                Module1.SetExteriorOmega(sdiExteriorOrientation, exteriorOrientation.Phi);
            }
            if (!double.IsNaN(exteriorOrientation.Theta))
            {
                Module1.SetExteriorPhi(sdiExteriorOrientation, exteriorOrientation.Theta);
            }
            if (!double.IsNaN(exteriorOrientation.Kappa))
            {
                Module1.SetExteriorKappa(sdiExteriorOrientation, exteriorOrientation.Kappa);
            }

            return true;
        }

        /// <summary>
        /// Converts a <see cref="Dom.Imaging.ImageKind"/> value to a <code>SDI::ImgImageC.ImageKindT</code> value.
        /// </summary>
        /// <param name="imageKind">
        /// The <see cref="Dom.Imaging.ImageKind"/> value to convert.
        /// </param>
        static internal ImgImageC.ImageKindT ToImageKind(Dom.Imaging.ImageKind imageKind)
        {
            // Image kinds without a native counterpart map to UNKNOWN.
            switch (imageKind)
            {
                case Dom.Imaging.ImageKind.GrayScale:
                    return ImgImageC.ImageKindT.GRAYSCALE;
                case Dom.Imaging.ImageKind.Mask:
                    return ImgImageC.ImageKindT.MASK;
                case Dom.Imaging.ImageKind.ColoredPoints:
                    return ImgImageC.ImageKindT.COLOREDPOINTS;
            }
            return ImgImageC.ImageKindT.UNKNOWN;
        }

        /// <summary>
        /// Converts a <see cref="Dom.Imaging.CameraKind"/> value to a <code>SDI::ImgImageC.CameraT</code> value.
        /// </summary>
        /// <param name="cameraKind">
        /// The <see cref="Dom.Imaging.CameraKind"/> value to convert.
        /// </param>
        static internal ImgImageC.CameraT ToCameraKind(Dom.Imaging.CameraKind cameraKind)
        {
            // Any camera kind not listed maps to UNKNOWN.
            switch (cameraKind)
            {
                case Dom.Imaging.CameraKind.PhoCo:
                    return ImgImageC.CameraT.PHOCO;
                case Dom.Imaging.CameraKind.Line:
                    return ImgImageC.CameraT.LINE;
                case Dom.Imaging.CameraKind.Stereo:
                    return ImgImageC.CameraT.STEREOCAM;
                case Dom.Imaging.CameraKind.Orbit:
                    return ImgImageC.CameraT.ORBIT;
            }
            return ImgImageC.CameraT.UNKNOWN;
        }

        /// <summary>
        /// Converts a <see cref="Dom.Tps.ITPSInstrumentSetup"/> instance to a <code>SDI::TPSSetupDataC</code> instance.
        /// </summary>
        /// <param name="tpsInstrumentSetup">
        /// The <see cref="Dom.Tps.ITPSInstrumentSetup"/> instance to convert.
        /// </param>
        /// <param name="sdiTPSSetupData">
        /// A pointer to the created native <code>SDI::TPSSetupDataC</code> instance.
        /// </param>
        /// <returns>
        /// <code>true</code> if the conversion is successful; otherwise <code>false</code>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static internal unsafe bool ToTPSSetupData(Dom.Tps.ITPSInstrumentSetup tpsInstrumentSetup, TPSSetupDataC* sdiTPSSetupData)
        {

            // Returns false for null without writing to the native structure.
            if (tpsInstrumentSetup == null) return false;

            // Create C++ Setup
            Module1.SetSetupDateAndTime(sdiTPSSetupData, Sprout.Math.Units.Conversion.DateTimeToModifiedJulianDate(((Dom.ISetup)tpsInstrumentSetup).DateTime));
            // Latitude and longitude are always written as zero, whatever the setup holds. The
            // date before them is the only one of these three fields taken from the setup, read
            // through the ISetup cast and converted to a Modified Julian Date.
            Module1.SetSetupLatitude(sdiTPSSetupData, 0);
            Module1.SetSetupLongitude(sdiTPSSetupData, 0);

            if (!double.IsNaN(tpsInstrumentSetup.OrientationAzimuth))
            {
                Module1.SetSetupOrientationAzimuth(sdiTPSSetupData, tpsInstrumentSetup.OrientationAzimuth);
            }
            if (!double.IsNaN(tpsInstrumentSetup.SdOrientationAzimuth))
            {
                Module1.SetSetupOrientationAzimuthStdDev(sdiTPSSetupData, tpsInstrumentSetup.SdOrientationAzimuth);
            }
            if (!double.IsNaN(tpsInstrumentSetup.InstrumentHeight))
            {
                // Instrument height and both centering accuracies are narrowed to float, so a
                // double value is rounded to the nearest float.
                Module1.SetSetupInstrumentHeight(sdiTPSSetupData, (float)tpsInstrumentSetup.InstrumentHeight);
            }
            if (!double.IsNaN(tpsInstrumentSetup.CenteringPositionAccuracy))
            {
                Module1.SetSetupCenteringPositionAccuracy(sdiTPSSetupData, (float)tpsInstrumentSetup.CenteringPositionAccuracy);
                // Each accuracy that is written is followed by a SetSetupCenteringAccuracySet call
                // with its own first argument: 1 for position and 2 for height. A NaN accuracy
                // skips both of its calls.
                Module1.SetSetupCenteringAccuracySet(sdiTPSSetupData, 1, 0);
            }
            if (!double.IsNaN(tpsInstrumentSetup.CenteringHeightAccuracy))
            {
                Module1.SetSetupCenteringHeightAccuracy(sdiTPSSetupData, (float)tpsInstrumentSetup.CenteringHeightAccuracy);
                Module1.SetSetupCenteringAccuracySet(sdiTPSSetupData, 2, 0);
            }
            // Without a setup application the Unknown method is converted, which gives 0, so a
            // setup method is written in every case.
            if (tpsInstrumentSetup.SetupApplication != null)
            {
                Module1.SetSetupMethod(sdiTPSSetupData, ToInstrumentSetupMethodT(tpsInstrumentSetup.SetupApplication.SetupMethod));
            }
            else
            {
                Module1.SetSetupMethod(sdiTPSSetupData, ToInstrumentSetupMethodT(Dom.Tps.Applications.TPSSetupMethod.Unknown));
            }


            return true;
        }

        /// <summary>
        /// Converts an <see cref="Dom.Tps.Applications.TPSSetupMethod"/> value to an <code>SDI::TPSSetupDataC::TPSSetupMethodT</code> value.
        /// </summary>
        /// <param name="tpsSetupMethod">
        /// The <see cref="Dom.Tps.Applications.TPSSetupMethod"/> value to convert.
        /// </param>
        static internal byte ToInstrumentSetupMethodT(Dom.Tps.Applications.TPSSetupMethod tpsSetupMethod)
        {
            // Returns the byte code passed to the native setup. Known, Unknown and any unlisted
            // value all give 0, so these are indistinguishable once converted. The codes are not
            // contiguous: Orthogonal gives 5, Atmosphere 8 and Traverse 10.
            switch (tpsSetupMethod)
            {
                case Dom.Tps.Applications.TPSSetupMethod.Known:
                    return 0;
                case Dom.Tps.Applications.TPSSetupMethod.Manual:
                    return 1;
                case Dom.Tps.Applications.TPSSetupMethod.Resection:
                    return 2;
                case Dom.Tps.Applications.TPSSetupMethod.Orientation:
                    return 3;
                case Dom.Tps.Applications.TPSSetupMethod.NotKnown:
                    return 4;
                case Dom.Tps.Applications.TPSSetupMethod.Unknown:
                    return 0;
                case Dom.Tps.Applications.TPSSetupMethod.Orthogonal:
                    return 5;
                case Dom.Tps.Applications.TPSSetupMethod.Atmosphere:
                    return 8;
                case Dom.Tps.Applications.TPSSetupMethod.Traverse:
                    return 10;
                default:
                    return 0;
            }
        }

    }
}

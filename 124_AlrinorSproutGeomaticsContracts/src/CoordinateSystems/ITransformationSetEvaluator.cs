using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200008B RID: 139
	public interface ITransformationSetEvaluator
	{
		// Token: 0x060003C5 RID: 965
		bool AreConvertableDatums(GeodeticDatumKind sourceDatumKind, CoordinateSystemKind sourceSystemKind, GeodeticDatumKind targetDatumKind, CoordinateSystemKind targetSystemKind);

		// Token: 0x060003C7 RID: 967
		bool AreConvertableDatums(ICoordinateReferenceSystem sourceCRS, ICoordinateReferenceSystem targetCRS);

		// Token: 0x060003C9 RID: 969
		bool ConvertCoordinates(double inputX, double inputY, double inputZ, ICoordinateReferenceSystem sourceCRS, ref double undulation, ref bool isValidUndulation, ref ICoordinateReferenceSystem targetCRS, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003CB RID: 971
		bool ConvertCoordinates(double inputX, double inputY, double inputZ, ICoordinateReferenceSystem sourceCRS, ref ICoordinateReferenceSystem targetCRS, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003CD RID: 973
		bool ConvertCoordinates(IPosition input, ICoordinateReferenceSystem targetCRS, out IPosition output);

		// Token: 0x060003CE RID: 974
		bool ConvertCoordinates(ref IPosition input, ICoordinateReferenceSystem targetCRS);

		// Token: 0x060003CF RID: 975
		bool ConvertCoordinates(ICoordinateReferenceSystem sourceCRS, ref Point3 input, ICoordinateReferenceSystem targetCRS);

		// Token: 0x060003D0 RID: 976
		bool ConvertHeight(ICoordinateReferenceSystem targetCRS, ref IPosition position);

		// Token: 0x060003EF RID: 1007
		bool ConvertLocalCartesianToEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003F1 RID: 1009
		bool ConvertLocalCartesianToGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003F3 RID: 1011
		bool ConvertLocalEllipsoidalToCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003F5 RID: 1013
		bool ConvertLocalEllipsoidalToGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003F7 RID: 1015
		bool ConvertLocalGridToCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003F9 RID: 1017
		bool ConvertLocalGridToEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003FB RID: 1019
		bool ConvertWGS84CartesianToEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x060003FD RID: 1021
		bool ConvertWGS84EllipsoidalToCartesian(double inputX, double inputY, double inputZ, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000406 RID: 1030
		bool ToEllipsoidalHeight(ref IPosition position);

		// Token: 0x06000408 RID: 1032
		bool ToLocalCartesian(IPosition input, out IPosition output);

		// Token: 0x06000409 RID: 1033
		bool ToLocalEllipsoidal(IPosition input, out IPosition output);

		// Token: 0x0600040A RID: 1034
		bool ToLocalGrid(IPosition input, out IPosition output);

		// Token: 0x0600040D RID: 1037
		bool ToLocalMathGrid(IPosition input, out IPosition output);

		// Token: 0x0600040F RID: 1039
		bool ToOrthometricHeight(ref IPosition position);

		// Token: 0x06000411 RID: 1041
		bool ToWGS84Cartesian(IPosition input, out IPosition output);

		// Token: 0x06000414 RID: 1044
		bool ToWGS84Ellipsoidal(IPosition input, out IPosition output);

		// Token: 0x06000417 RID: 1047
		bool TransformLocalCartesianToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000419 RID: 1049
		bool TransformLocalCartesianToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600041B RID: 1051
		bool TransformLocalCartesianToWGS84Ellipsoid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600041D RID: 1053
		bool TransformLocalEllipsoidalToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600041F RID: 1055
		bool TransformLocalEllipsoidalToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000421 RID: 1057
		bool TransformLocalEllipsoidalToWGS84Ellipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000423 RID: 1059
		bool TransformLocalGridToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000425 RID: 1061
		bool TransformLocalGridToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000427 RID: 1063
		bool TransformLocalGridToWGS84Ellipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000429 RID: 1065
		bool TransformLocalMathGridToLocalCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600042B RID: 1067
		bool TransformLocalMathGridToLocalEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600042D RID: 1069
		bool TransformLocalMathGridToLocalGrid(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600042F RID: 1071
		bool TransformLocalMathGridToWGS84Cartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000431 RID: 1073
		bool TransformLocalMathGridToWGS84Ellipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000434 RID: 1076
		bool TransformWGS84CartesianToLocalCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000436 RID: 1078
		bool TransformWGS84CartesianToLocalEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000438 RID: 1080
		bool TransformWGS84CartesianToLocalGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600043A RID: 1082
		bool TransformWGS84CartesianToLocalMathGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600043C RID: 1084
		bool TransformWGS84EllipsoidalToLocalCartesian(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600043E RID: 1086
		bool TransformWGS84EllipsoidalToLocalEllipsoidal(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000440 RID: 1088
		bool TransformWGS84EllipsoidalToLocalGrid(double inputX, double inputY, double inputZ, ref bool isOrthoHeight, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000442 RID: 1090
		bool TransformWGS84EllipsoidalToLocalMathGrid(double inputX, double inputY, double inputZ, ref double undulation, ref bool isValidUndulation, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000445 RID: 1093
		bool TryCalculateUndulation(ref IPosition position);

		// Token: 0x06000446 RID: 1094
		bool TryCalculateUndulation(IPosition position, out double undulation);

		// Token: 0x06000448 RID: 1096
		bool TryCalculateUndulation(double inputX, double inputY, double inputZ, ICoordinateReferenceSystem sourceCRS, out double undulation);
	}
}

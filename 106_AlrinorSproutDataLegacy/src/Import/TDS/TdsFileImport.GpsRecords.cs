/*
 * Turns TDS GPS, GNSS and TPS records into domain entities during import, keeping the latest base
 * setup, baseline and antenna heights in fields shared between calls, so record order matters. A
 * base receiver position record creates a base-station technical point and a new GNSS setup whose
 * antenna height starts at 0.0. A later base antenna height record overwrites that height, while a
 * rover antenna height is kept for the baselines that follow. A baseline record needs an earlier
 * base setup and derives the rover position from it, and the covariance record after it attaches
 * quality to that baseline. TPS observations become measurements with computed distances and
 * target positions.
 */
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.Tds;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Legacy.Import.TDS
{
    #region Class
    /// <summary>
    /// TDSファイル インポート クラス
    /// </summary>
    internal sealed partial class TdsFileImport : TdsFile
    {

        #region private method

        /// <summary>
        /// 杭打ち登録情報を設定する
        /// </summary>
        /// <param name="unit">レイヤ操作単位</param>
        private void PutStakeoutApplications(ICatalogOperationUnit unit) {
            // Every cached stakeout application is written to the operation unit in list order,
            // with true passed as the second argument of each Put, the same way PutGnssBaselines
            // writes baselines. An empty list writes nothing.
            foreach (StakeoutApplication stakeoutApplication in stakeoutApplications) {
                // The list is not cleared here, so calling this method again passes the same
                // application objects to Put a second time.
                unit.Put(stakeoutApplication, true);
            }
        }

        /// <summary>
        /// ソース位置から計算上の位置を計算する
        /// </summary>
        /// <param name="sourcePosition">ソース位置</param>
        /// <param name="dX">移動局/機械の位置 X差分値</param>
        /// <param name="dY">移動局/機械の位置 Y差分値</param>
        /// <param name="dZ">移動局/機械の位置 Z差分値</param>
        /// <param name="sourceAntennaHeight">固定局/基準機械のアンテナ高(相対)</param>
        /// <param name="targetAntennaHeight">移動局/機械のアンテナ高(相対)</param>
        /// <returns>計算上の位置</returns>
        private static IPosition CalculateTargetPosition(object sourcePosition
            , double dX
            , double dY
            , double dZ
            , double sourceAntennaHeight
            , double targetAntennaHeight
            ) {
            //計算の結果の位置
            Position targetPosition = null;
            //ソース位置がない場合
            if (null == sourcePosition) {
                //戻り値を返す
                return null;
            }
            //ソース位置をコピーする
            targetPosition = new Position((IPosition)sourcePosition);
            //コピーが失敗した場合
            if (null == targetPosition) {
                //戻り値を返す
                return null;
            }
            //楕円体高が指定されていない場合
            if (double.IsNaN(targetPosition.Z)) {
                //戻り値を返す
                return null;
            }
            //デカルト直交座標への変換に失敗した場合
            if (!targetPosition.ConvertWGS84EllipsoidalToCartesian()) {
                //戻り値を返す
                return null;
            }
            //ソース位置のアンテナ高がゼロでない場合
            if (System.Math.Abs(sourceAntennaHeight) >= double.Epsilon) {
                //直交座標系Z値にソース位置のアンテナ高値を足す
                targetPosition.Z += sourceAntennaHeight;
            }
            //移動局/機械の位置 X差分値が指定されている場合
            if (!double.IsNaN(dX)) {
                //ターゲット位置のX値に移動局/機械の位置 X差分値を足す
                targetPosition.X += dX;
            }
            //移動局/機械の位置 Y差分値が指定されている場合
            if (!double.IsNaN(dY)) {
                //ターゲット位置のY値に移動局/機械の位置 Y差分値を足す
                targetPosition.Y += dY;
            }
            //移動局/機械の位置 Z差分値が指定されている場合
            if (!double.IsNaN(dZ)) {
                //ターゲット位置のZ値に移動局/機械の位置 Z差分値を足す
                targetPosition.Z += dZ;
            }
            //ターゲット位置のアンテナ高値がゼロでない場合
            if (System.Math.Abs(targetAntennaHeight) >= double.Epsilon) {
                //直交座標系Z値にターゲット位置のアンテナ高値を引く
                targetPosition.Z -= targetAntennaHeight;
            }
            //楕円体系高値への変換に失敗した場合
            if (!targetPosition.ConvertWGS84CartesianToEllipsoidal()) {
                //戻り値を返す
                return null;
            }
            //楕円体高が指定されていない場合
            if (double.IsNaN(targetPosition.Z)) {
                //戻り値を返す
                return null;
            }
            // Builds a new Position from the source and converts it from WGS84 ellipsoidal to
            // Cartesian coordinates. It then adds the source antenna height to Cartesian Z, adds
            // each delta that is not NaN, subtracts the target antenna height and converts back.
            // For example, a source height of 1.5, a dZ of 10.0 and a target height of 2.0 change
            // Cartesian Z by 1.5 + 10.0 − 2.0 = 9.5. The antenna height checks against
            // double.Epsilon skip only exact zero and NaN, because NaN fails the comparison. The
            // method returns null for a missing source, a NaN height or a failed conversion.
            return targetPosition;
        }

        /// <summary>
        /// ログ記録データを処理する
        /// </summary>
        /// <param name="gpsAntennaHeight">GPS/GNSSアンテナ高測定値</param>
        private void ProcessDataRecord(GpsAntennaHeight gpsAntennaHeight) {
            //上書きするアンテナ高
            double overwriteAntennaHeight;
            //gpsアンテナ高がnullの場合
            if (null == gpsAntennaHeight) {
                //処理を終わる
                return;
            }
            //実測アンテナ高が指定されていない場合
            if (double.IsNaN(gpsAntennaHeight.MeasuredAntennaHeight)) {
                //処理を終わる
                return;
            }
            //改正アンテナ高が指定されていない場合
            if (double.IsNaN(gpsAntennaHeight.ReducedAntennaHeight)) {
                //改正アンテナ高を実測アンテナ高から取り出す
                overwriteAntennaHeight = gpsAntennaHeight.MeasuredAntennaHeight.ToDistance(linearUnit);
            } else {
                //改正アンテナ高から取り出す
                overwriteAntennaHeight = gpsAntennaHeight.ReducedAntennaHeight.ToDistance(linearUnit);
            }
            //導出コードが固定局の場合
            if (DerivationCode.ModeBase == gpsAntennaHeight.DerivationCode) {
                //上書きするアンテナ高を固定局のアンテナ高に使用する
                lastProcessedReferenceAntennaHeight = overwriteAntennaHeight;
                //最後に処理した機械設置点がnullの場合
                if (null == lastProcessedGNSSInstrumentSetupEntity) {
                    //処理を終わる
                    return;
                }
                //固定局アンテナ高を上書きする
                lastProcessedGNSSInstrumentSetupEntity.AntennaHeight = lastProcessedReferenceAntennaHeight;
                //処理を終わる
                return;
            }
            //導出コードが移動局の場合
            if (DerivationCode.ModeRover == gpsAntennaHeight.DerivationCode) {
                //上書きするアンテナ高を移動局のアンテナ高に使用する
                lastProcessedRoverAntennaHeight = overwriteAntennaHeight;
            }
        }

        /// <summary>
        /// セットベースレシーバーの位置データを処理する
        /// </summary>
        /// <param name="setBaseReceiverPosition">基準局受信機の位置</param>
        private void ProcessDataRecord(SetBaseReceiverPosition setBaseReceiverPosition) {
            //技術点
            TechnicalPoint technicalPoint;
            //基準局受信機の位置がない場合
            if (null == setBaseReceiverPosition) {
                //処理を終わる
                return;
            }
            //基準局受信機の位置の点名が空白の場合
            if (string.IsNullOrWhiteSpace(setBaseReceiverPosition.PointName)) {
                //処理を終わる
                return;
            }
            //技術点を生成する
            technicalPoint = CreateTechnicalPoint(setBaseReceiverPosition.PointName
                , new Position(
                    new CoordinateReferenceSystem(
                        new CoordinateReferenceSystem()
                        )
                    , setBaseReceiverPosition.Latitude.ToLatitude(angularUnit)
                    , setBaseReceiverPosition.Longitude.ToLongitude(angularUnit)
                    , setBaseReceiverPosition.EllipsoidHeight.ToDistance(linearUnit)
                    , DimensionKind.XYZ
                    )
                , string.Empty
                );
            //技術点がnullでない場合
            if (null != technicalPoint) {
                //PointRole設定
                technicalPoint.PointRole = PointRole.GNSSBaseStation;
                //技術点をリストに追加
                technicalPoints.Add(technicalPoint);
            } else {
                //処理を終わる
                return;
            }
            //最後に処理したGNSS機械設置点を作成する
            lastProcessedGNSSInstrumentSetupEntity = new GNSSInstrumentSetupEntity() {
                DataSource = this.DataSource
                  , TechnicalPoint = technicalPoint
                  , AntennaHeight = 0.0
                  , PositionReferenceKind = PositionReferenceKind.Stakeout
            };
        }


        /// <summary>
        /// GPS資源の基本的な値を処理する
        /// </summary>
        /// <param name="gpsBaseLine">差分値測位</param>
        private void ProcessDataRecord(GpsBaseLine gpsBaseLine) {
            //X差分
            double deltaX;
            //Y差分
            double deltaY;
            //Z差分
            double deltaZ;
            //目標位置
            IPosition targetPosition = null;
            //技術点
            TechnicalPoint toPoint = null;
            //GPS基線数
            GNSSInstrumentSetup gNSSInstrumentSetup;
            //gps基線がnullの場合
            if (null == gpsBaseLine) {
                //処理を終わる
                return;
            }
            //最後処理のGNSS機械設置点がない場合
            if (null == lastProcessedGNSSInstrumentSetupEntity) {
                //処理を終わる
                return;
            }
            //差分値が指定されていない場合
            if (double.IsNaN(gpsBaseLine.DeltaX) || double.IsNaN(gpsBaseLine.DeltaY) || double.IsNaN(gpsBaseLine.DeltaZ)) {
                //処理を終わる
                return;
            }
            //終点の点名が空白の場合
            if (string.IsNullOrWhiteSpace(gpsBaseLine.PointName)) {
                //処理を終わる
                return;
            }
            //X差分を沿革する
            deltaX = gpsBaseLine.DeltaX.ToDistance(linearUnit);

            //Y差分を沿革する
            deltaY = gpsBaseLine.DeltaY.ToDistance(linearUnit);

            //Z差分を沿革する
            deltaZ = gpsBaseLine.DeltaZ.ToDistance(linearUnit);

            //目標位置を算出する
            targetPosition = CalculateTargetPosition(
                lastProcessedGNSSInstrumentSetupEntity.SetupPosition
                , deltaX
                , deltaY
                , deltaZ
                , double.IsNaN(lastProcessedGNSSInstrumentSetupEntity.AntennaHeight) ? 0.0 : lastProcessedGNSSInstrumentSetupEntity.AntennaHeight
                , double.IsNaN(lastProcessedRoverAntennaHeight) ? 0.0 : lastProcessedRoverAntennaHeight
            );
            //目標位置が算出できなかった場合
            if (null == targetPosition) {
                //処理を終わる
                return;
            }
            //技術点を作成する
            toPoint = CreateTechnicalPoint(gpsBaseLine.PointName
                                                , targetPosition
                                                , string.Empty
                                                );
            //技術点がnullではない
            if (null != toPoint) {
                //技術点リストに追加
                toPoint.PointRole = PointRole.GNSSRover;
                // The new baseline takes the current base setup as its Source, so every baseline
                // read after one base position record shares that setup. The baseline also
                // replaces lastProcessedGNSSBaseline, so the first covariance record after it sets
                // its quality, and later ones are ignored because Quality is then no longer null.
                // The rover setup stores the same rover antenna height used in the position
                // calculation, with NaN mapped to 0.0, and marks it as a slope distance. All three
                // deltas have to be present, so the NaN skips in CalculateTargetPosition never
                // apply on this path.
                technicalPoints.Add(toPoint);
            } else {
                //処理を終わる
                return;
            }
            //機械設置点を作成する
            gNSSInstrumentSetup = new GNSSInstrumentSetup() {
                AntennaHeight = double.IsNaN(lastProcessedRoverAntennaHeight) ? 0.0 : lastProcessedRoverAntennaHeight
                , AntennaHeightKind = AntennaHeightKind.SlopeDistance
                , TechnicalPoint = toPoint
                , PositionReferenceKind = PositionReferenceKind.Stakeout
            };
            //gnss基線の作成
            lastProcessedGNSSBaseline = new GNSSBaseline() {
                DX = deltaX
              , DY = deltaY
              , DZ = deltaZ
              , Source = lastProcessedGNSSInstrumentSetupEntity
              , Target = gNSSInstrumentSetup
              , DataSource = this.DataSource
            };

            //リストに追加
            gnssBaselines.Add(lastProcessedGNSSBaseline);
        }

        /// <summary>
        /// RMSCという資源に分散共分散の処理を行う 
        /// </summary>
        /// <param name="rmsCovarianceOfGpsBaseLine">ベースラインの分散共分値</param>
        private void ProcessDataRecord(RmsCovarianceOfGpsBaseLine rmsCovarianceOfGpsBaseLine) {
            //分散共分値がnullの場合
            if (null == rmsCovarianceOfGpsBaseLine) {
                //処理を終わる
                return;
            }
            //gnss基線がnullの場合
            if (null == lastProcessedGNSSBaseline) {
                //処理を終わる
                return;
            }
            //測位品質が既にある場合
            if (null != lastProcessedGNSSBaseline.Quality) {
                //処理を終わる
                return;
            }
            //測位品質を追加する
            lastProcessedGNSSBaseline.Quality = new Quality() {
                MeanError = double.IsNaN(rmsCovarianceOfGpsBaseLine.ErrorScale) ? 1.0 : rmsCovarianceOfGpsBaseLine.ErrorScale
                , Q11 = rmsCovarianceOfGpsBaseLine.VarianceX
                , Q22 = rmsCovarianceOfGpsBaseLine.VarianceY
                , Q33 = rmsCovarianceOfGpsBaseLine.VarianceZ
                , Q12 = rmsCovarianceOfGpsBaseLine.CovarianceXY
                , Q23 = rmsCovarianceOfGpsBaseLine.CovarianceYZ
                , Q13 = rmsCovarianceOfGpsBaseLine.CovarianceXZ
            };
        }

        /// <summary>
        /// GNSS基準線を設定する
        /// </summary>
        /// <param name="catalogOperationUnit">レイヤ操作単位</param>
        private void PutGnssBaselines(ICatalogOperationUnit catalogOperationUnit) {
            //キャッシュの基線を書き込みする
            foreach (GNSSBaseline gnssBaseline in gnssBaselines) {
                //キャッシュを書き込みする
                catalogOperationUnit.Put(gnssBaseline, true);
            }
        }

        /// <summary>
        /// Tpsのミジュメントを作成する
        /// </summary>
        /// <param name="tpsInstrumentSetup">tpsの機械設置点エンティティ</param>
        /// <param name="pointId">ターゲットの点番号</param>
        /// <param name="horizontalAngle">器械を左回りにして記録した場合の器械局からターゲットの水平角測定値</param>
        /// <param name="angleRight">器械を右回りにして記録した場合の器械局からターゲットの水平角測定値</param>
        /// <param name="zenith">円度局からターゲットの鉛直角測定値</param>
        /// <param name="slopeDistance">TPS斜距離測定値</param>
        /// <param name="horizontalDistance">TPS水平距離測定値</param>
        /// <param name="changeElevation">TPS標高差測定値</param>
        /// <param name="heightOfRod">ターゲットまでの高さ</param>
        /// <param name="recordDescription">レコード情報</param>
        /// <returns>TPSミジュメント</returns>
        private TPSInstrumentMeasurement CreateTpsInstrumentMeasurement(TPSInstrumentSetup tpsInstrumentSetup
            , string pointId
            , double horizontalAngle
            , double angleRight
            , double zenith
            , double slopeDistance
            , double horizontalDistance
            , double changeElevation
            , double heightOfRod
            , string recordDescription) {
            //tpsミジュメント
            TPSInstrumentMeasurement tpsInstrumentMeasurement = null;
            //垂直距離
            double vericalDistance = 0.0;
            //技術点
            TechnicalPoint technicalPoint;
            //楕円体高位置
            IPosition ellipsoidHeightPosition = null;
            //機械設置点がない場合
            if (null == tpsInstrumentSetup) {
                //処理を終わる
                return null;
            }

            //技術点を作成する
            technicalPoint = CreateTechnicalPoint(pointId, new Position(DimensionKind.XYZ), recordDescription);
            //技術点がnullでない場合
            if (null != technicalPoint) {
                //TPS点種類を設定する
                technicalPoint.PointRole = PointRole.TPSMeasured;
                //技術点リストに追加
                technicalPoints.Add(technicalPoint);
            }
            //水平方向角測定値が指定されていない場合
            if (double.IsNaN(horizontalAngle)) {
                // When the left-turn horizontal angle is NaN, the right-turn angle is used
                // instead, and if both are NaN the measurement keeps NaN. The face is chosen from
                // the zenith angle: 1.57, which is below π, or NaN gives face one, while 4.71
                // gives face two. After the measurement is built, the VerticalDistance taken from
                // changeElevation is replaced whenever CalculateHorizontalAndVerticalDistance
                // succeeds. The horizontal result of that call only overwrites the local
                // parameter. The placeholder XYZ position of the technical point is replaced
                // whenever CalculateTargetPosition succeeds.
                horizontalAngle = angleRight;
            }
            //ミジュメントを作成する
            tpsInstrumentMeasurement = new TPSInstrumentMeasurement() {
                DataSource = DataSource,
                //機械設置点
                Source = tpsInstrumentSetup,
                //水平角
                HorizontalAngle = horizontalAngle,
                //平均鉛直角
                VerticalAngle = zenith,
                //斜距離
                SlopeDistance = slopeDistance,
                //水平距離
                HorizontalDistance = horizontalDistance,
                //垂直距離
                VerticalDistance = changeElevation,
                //器械高
                //Shp file内のInstrHeight 不要のため計算しない
                //補正情報
                Correction = tpsCorrection,
                //Face種別を設定する
                FaceKind = (double.IsNaN(zenith) || zenith <= System.Math.PI) ? Dom.Tps.FaceKind.One : Dom.Tps.FaceKind.Two
                  ,
                //ターゲット
                Target = new TPSTarget() {
                    DataSource = DataSource,
                    //反射鏡
                    Reflector = tpsReflectors.GetOrAdd(
                    new TPSReflector(string.Empty, 0.0,
                    DataSource
                    ))
                      ,
                    //ターゲットの高さ
                    ReflectorHeight = heightOfRod,
                    //技術点
                    TechnicalPoint = technicalPoint
                }
            };
            //垂直距離を算出する
            if (TPSMeasurementExtensions.CalculateHorizontalAndVerticalDistance(tpsInstrumentMeasurement, out horizontalDistance, out vericalDistance)) {
                //tpsミジュメント垂直距離を設定する
                tpsInstrumentMeasurement.VerticalDistance = vericalDistance;
            }
            //ターゲットの楕円体高位置を算出する
            if (TPSMeasurementExtensions.CalculateTargetPosition(tpsInstrumentMeasurement, out ellipsoidHeightPosition)) {
                //ターゲットの高位置を技術点座標に設定する
                technicalPoint.Position = ellipsoidHeightPosition;
            }
            //TPSミジュメントを返す
            return tpsInstrumentMeasurement;
        }
        #endregion

    }
    #endregion
}

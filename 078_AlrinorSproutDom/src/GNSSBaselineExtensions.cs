/*
 * Derives flags and checks from a GNSS baseline's own data: whether it can enter an adjustment,
 * which satellite systems were available or used to fix, and when the occupation ends. The two
 * public DetermineSystem methods read the five per-system satellite info objects, pass them to
 * internal helpers, and write the returned flags back onto the baseline. Both helpers clear only
 * the five system bits and then set each one whose info reports a positive count.
 */
using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom
{
  public static class GNSSBaselineExtensions
  {
    /// <summary>
    /// 基线结果是否可以使用在平差中，需要满足下列条件：
    /// 目标点的原始数据未被删除
    /// 基线未被隐藏
    /// 源点与目标点不是同一个点
    /// 基线长度有效且不为零
    /// </summary>
    /// <param name="gnssBaseline"></param>
    /// <returns></returns>
    public static bool CanUseInAdjustment(this IGNSSBaseline gnssBaseline)
    {
      // A null baseline returns false here, so the later checks never dereference it.
      if (gnssBaseline == null || gnssBaseline.Target.TechnicalPoint.IsRawDataDeleted()) return false;

      if (gnssBaseline.IsHidden()) return false;

      // A baseline from a point to itself is rejected before its length is computed.
      if (gnssBaseline.SourcePointId() == gnssBaseline.TargetPointId()) return false;

      var baselineLength = gnssBaseline.CalculateLength();

      // NaN stands for a length that could not be computed; AlmostZero also rejects lengths within
      // the MathPrecision tolerance of zero.
      return !double.IsNaN(baselineLength) && !MathPrecision.AlmostZero(baselineLength);
    }

    /// <summary>
    /// 计算实际使用的卫星类型
    /// </summary>
    /// <param name="gnssBaseline"></param>
    public static void DetermineSystemUsed(this IGNSSBaseline gnssBaseline)
    {
      if (gnssBaseline == null) return;


      // The current flags are passed in so any bits other than the five systems survive the
      // recalculation.
      gnssBaseline.SystemUsed = DetermineSystemUsed(gnssBaseline.SystemUsed, gnssBaseline.GpsSvInfo, gnssBaseline.GlonassSvInfo,
        gnssBaseline.GalileoSvInfo, gnssBaseline.BeidouSvInfo,
        gnssBaseline.QzssSvInfo);
    }

    /// <summary>
    /// 计算用于解算的实际使用的卫星类型
    /// </summary>
    /// <param name="gnssBaseline"></param>
    public static void DetermineSystemUsedToFix(this IGNSSBaseline gnssBaseline)
    {
      if (gnssBaseline == null) return;

      // Same shape as DetermineSystemUsed, but based on satellites used in the solution rather
      // than satellites available.
      gnssBaseline.SystemUsedToFix = DetermineSystemUsedToFix(gnssBaseline.SystemUsedToFix, gnssBaseline.GpsSvInfo,
        gnssBaseline.GlonassSvInfo,
        gnssBaseline.GalileoSvInfo, gnssBaseline.BeidouSvInfo,
        gnssBaseline.QzssSvInfo);
    }

    /// <summary>
    /// 观测结束时间，计算方式为观测开始时间+观测长度
    /// </summary>
    /// <param name="gnssBaseline"></param>
    /// <returns></returns>
    public static GPSTime EndOfOccupation(this IGNSSBaseline gnssBaseline)
    {
      if (gnssBaseline == null) throw new ArgumentNullException(nameof(gnssBaseline));

      // A missing start yields a null end instead of throwing; only a null baseline throws.
      if (gnssBaseline.StartOfOccupation == null)
        return null;

      return gnssBaseline.StartOfOccupation + gnssBaseline.OccupationTime;
    }


    /// <summary>
    /// 计算是否有系统信息
    /// </summary>
    /// <param name="gnssBaseline"></param>
    /// <returns></returns>
    public static bool HasSvInfo(this IGNSSBaseline gnssBaseline)
    {
      if (gnssBaseline == null) return false;
      // Only the presence of an info object counts here, not its satellite counts, so an info
      // object reporting zero satellites still yields true.
      if (gnssBaseline.GpsSvInfo == null &&
          gnssBaseline.GlonassSvInfo == null &&
          gnssBaseline.GalileoSvInfo == null &&
          gnssBaseline.BeidouSvInfo == null &&
          gnssBaseline.QzssSvInfo == null)
        return false;
      return true;
    }


    #region internal method

    /// <summary>
    /// The mask clears the five system bits and keeps all other flags. For example, with GPS set
    /// and only Beidou info showing 3 available satellites, the result drops GPS and adds Beidou.
    /// </summary>
    internal static SatelliteSystem DetermineSystemUsed(SatelliteSystem satelliteSystem, object gpsSvInfo,
        object glonassSvInfo, object galileoSvInfo, object beidouSvInfo,
        object qzssSvInfo)
    {
      // 清掉各卫星系统的信息
      satelliteSystem &= (~SatelliteSystem.GPS & ~SatelliteSystem.Glonass & ~SatelliteSystem.Galileo &
                          ~SatelliteSystem.Beidou & ~SatelliteSystem.QZSS);

      // A system is added only when its info exists and has a positive available count; a non-null
      // argument that is not an IGNSSSvInfo makes the cast throw.
      if (gpsSvInfo != null)
        if (((IGNSSSvInfo)gpsSvInfo).SvAvailableCount > 0)
          satelliteSystem |= SatelliteSystem.GPS;

      if (glonassSvInfo != null)
        if (((IGNSSSvInfo)glonassSvInfo).SvAvailableCount > 0)
          satelliteSystem |= SatelliteSystem.Glonass;

      if (galileoSvInfo != null)
        if (((IGNSSSvInfo)galileoSvInfo).SvAvailableCount > 0)
          satelliteSystem |= SatelliteSystem.Galileo;

      if (beidouSvInfo != null)
        if (((IGNSSSvInfo)beidouSvInfo).SvAvailableCount > 0)
          satelliteSystem |= SatelliteSystem.Beidou;

      if (qzssSvInfo != null)
        if (((IGNSSSvInfo)qzssSvInfo).SvAvailableCount > 0)
          satelliteSystem |= SatelliteSystem.QZSS;
      return satelliteSystem;
    }

    internal static SatelliteSystem DetermineSystemUsedToFix(SatelliteSystem satelliteSystem, object gpsSvInfo,
        object glonassSvInfo, object galileoSvInfo, object beidouSvInfo,
        object qzssSvInfo)
    {
      // 清掉各卫星系统的信息
      satelliteSystem &= (~SatelliteSystem.GPS & ~SatelliteSystem.Glonass & ~SatelliteSystem.Galileo &
                          ~SatelliteSystem.Beidou & ~SatelliteSystem.QZSS);

      // SvUsedCount is checked instead of SvAvailableCount, so a system can be available yet left
      // out of the fix flags.
      if (gpsSvInfo != null)
        if (((IGNSSSvInfo)gpsSvInfo).SvUsedCount > 0)
          satelliteSystem |= SatelliteSystem.GPS;

      if (glonassSvInfo != null)
        if (((IGNSSSvInfo)glonassSvInfo).SvUsedCount > 0)
          satelliteSystem |= SatelliteSystem.Glonass;

      if (galileoSvInfo != null)
        if (((IGNSSSvInfo)galileoSvInfo).SvUsedCount > 0)
          satelliteSystem |= SatelliteSystem.Galileo;

      if (beidouSvInfo != null)
        if (((IGNSSSvInfo)beidouSvInfo).SvUsedCount > 0)
          satelliteSystem |= SatelliteSystem.Beidou;

      if (qzssSvInfo != null)
        if (((IGNSSSvInfo)qzssSvInfo).SvUsedCount > 0)
          satelliteSystem |= SatelliteSystem.QZSS;
      return satelliteSystem;
    }
    #endregion
  }
}

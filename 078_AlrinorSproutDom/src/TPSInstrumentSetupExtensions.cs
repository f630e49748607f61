using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
	/// <summary>
	/// Contains extension methods for <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup" />.
	/// </summary>
	public static class TPSInstrumentSetupExtensions
	{
		/// <summary>
		/// Determines whether a <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup" /> has a relative transformation param.
		/// </summary>
		/// 
		/// <param name="tpsInstrumentSetup">The TPS instrument setup.</param>
		/// <returns>true/false.</returns>
		public static bool HasTransformationParam(this ITPSInstrumentSetup tpsInstrumentSetup)
		{
			// Returns false rather than throwing when the setup or its application is null.
			if (tpsInstrumentSetup != null && tpsInstrumentSetup.SetupApplication != null && tpsInstrumentSetup.SetupApplication.TransformationParam != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resets <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.AppliedHorizontalDistanceScale" /> to 1.
		/// </summary>
		/// <param name="instrumentSetup">The <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see>.</param>
		/// <exception cref="T:System.ArgumentNullException">The given <paramref name="instrumentSetup">instrumentSetup</paramref> is null reference.</exception>
		public static void ResetScale(this ITPSInstrumentSetup instrumentSetup)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			// The applied scale may be reset only while the orientation comes from the setup
			// itself. Any other source throws instead.
			if (instrumentSetup.OrientationAzimuthSource != OrientationAzimuthSource.Setup)
			{
				throw new InvalidOperationException("Cannot update appliedScale when orientationAzimuthSource is not setup.");
			}
			instrumentSetup.AppliedHorizontalDistanceScale = 1.0;
		}

		/// <summary>
		/// Resets ScaleSource of each <see cref="T:Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation">TPSSetupObservation</see> in 
		/// <see cref="T:Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication">TPSSetupApplication</see> to null reference.
		/// </summary>
		/// <param name="instrumentSetup">The <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see>.</param>
		/// <exception cref="T:System.ArgumentNullException">The given <paramref name="instrumentSetup">instrumentSetup</paramref> is null reference.</exception>
		public static void ResetScaleSource(this ITPSInstrumentSetup instrumentSetup)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			// A setup with no setup application has no observations, so there is nothing to reset.
			ITPSSetupApplication tPSSetupApplication = (ITPSSetupApplication)instrumentSetup.SetupApplication;
			if (tPSSetupApplication == null)
			{
				return;
			}
			foreach (ITPSSetupObservation item in tPSSetupApplication.SetupObservations)
			{
				item.ScaleSource = null;
			}
		}

		/// <summary>
		/// Revert <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">ITPSInstrumentSetup</see> to <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SetupTechnicalPoint">SetupTechnicalPoint</see>, 
		/// <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SetupPosition">SetupPosition</see>, 
		/// <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SetupOrientationAzimuth">SetupOrientationAzimuth</see> respectively.
		/// </summary>
		/// 
		/// <param name="instrumentSetup">The instrument setup.</param>
		/// 
		/// <exception cref="T:System.ArgumentNullException"><paramref name="instrumentSetup"/> is null reference.</exception>
		/// 
		/// <returns>bool</returns>
		public static bool RevertToSetup(this ITPSInstrumentSetup instrumentSetup)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			// The setup point is reapplied only when it differs from the current point. If it is
			// the same, the code goes on to rebuild a point from SetupPosition.
			if (instrumentSetup.SetupTechnicalPoint != null && !instrumentSetup.SetupTechnicalPoint.IsIdentical(instrumentSetup.TechnicalPoint))
			{
				Update(instrumentSetup, instrumentSetup.SetupTechnicalPoint, OrientationAzimuthSource.Setup, instrumentSetup.SetupOrientationAzimuth);
				return true;
			}
			// False means there was neither a differing setup point nor a setup position, so the
			// station is left unchanged.
			if (instrumentSetup.SetupPosition == null)
			{
				return false;
			}
			ITPSInstrumentSetup iTPSInstrumentSetup = instrumentSetup;
			// The new point takes its data source and abstract point from the setup, is stamped
			// with the current local time, and is given the TPSSetup role.
			TechnicalPoint technicalPoint = new TechnicalPoint();
			technicalPoint.Position = instrumentSetup.SetupPosition;
			technicalPoint.DataSource = instrumentSetup.DataSource();
			technicalPoint.DateTime = DateTime.Now;
			technicalPoint.PointRole = PointRole.TPSSetup;
			technicalPoint.AbstractPoint = instrumentSetup.AbstractPoint();
			iTPSInstrumentSetup.Update(technicalPoint, OrientationAzimuthSource.Setup, instrumentSetup.SetupOrientationAzimuth);
			return true;
		}

		/// <summary>
		/// Revert <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">ITPSInstrumentSetup</see> to <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SourceTechnicalPoint">SourceTechnicalPoint</see>, 
		/// <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SourcePosition">SourcePosition</see>, 
		/// <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SourceOrientationAzimuth">SourceOrientationAzimuth</see> respectively.
		/// </summary>
		/// 
		/// <param name="instrumentSetup"></param>
		/// 
		/// <exception cref="T:System.ArgumentNullException"><paramref name="instrumentSetup"/> is null reference.</exception>
		/// 
		/// <returns></returns>
		public static bool RevertToSource(this ITPSInstrumentSetup instrumentSetup)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			// Without a source point the setup values are applied instead. The first branch
			// returns true, but the branch that builds a point from SetupPosition still returns
			// false even though it changes the station.
			if (instrumentSetup.SourceTechnicalPoint == null)
			{
				if (instrumentSetup.SetupTechnicalPoint != null && !instrumentSetup.SetupTechnicalPoint.IsIdentical(instrumentSetup.TechnicalPoint))
				{
					instrumentSetup.Update(instrumentSetup.SetupTechnicalPoint, OrientationAzimuthSource.Setup, instrumentSetup.SetupOrientationAzimuth);
					return true;
				}
				if (instrumentSetup.SetupPosition != null)
				{
					ITPSInstrumentSetup iTPSInstrumentSetup = instrumentSetup;
					TechnicalPoint technicalPoint = new TechnicalPoint();
					technicalPoint.Position = instrumentSetup.SetupPosition;
					technicalPoint.DataSource = instrumentSetup.DataSource();
					technicalPoint.DateTime = DateTime.Now;
					technicalPoint.PointRole = PointRole.TPSSetup;
					technicalPoint.AbstractPoint = instrumentSetup.AbstractPoint();
					iTPSInstrumentSetup.Update(technicalPoint, OrientationAzimuthSource.Setup, instrumentSetup.SetupOrientationAzimuth);
				}
				return false;
			}
			// A source recorded as an adjusted traverse or least-squares result is used only while
			// its point still carries that adjustment. Otherwise the revert falls back to the
			// setup values.
			if (instrumentSetup.SourceOrientationAzimuthSource == OrientationAzimuthSource.AdjustedTraverse && !instrumentSetup.SourceTechnicalPoint.IsAdjustedTraverse())
			{
				return instrumentSetup.RevertToSetup();
			}
			if (instrumentSetup.SourceOrientationAzimuthSource == OrientationAzimuthSource.AdjustedLeastSquare && !instrumentSetup.SourceTechnicalPoint.IsAdjustedLeastSquare())
			{
				return instrumentSetup.RevertToSetup();
			}
			// Nothing is changed when the station already holds the source point, and false
			// reports that no revert took place.
			if (instrumentSetup.SourceTechnicalPoint.IsIdentical(instrumentSetup.TechnicalPoint))
			{
				return false;
			}
			// With a Setup source only the point is replaced. The orientation and its source are
			// left as they are, so the source history is not rewritten.
			if (instrumentSetup.SourceOrientationAzimuthSource == OrientationAzimuthSource.Setup)
			{
				instrumentSetup.TechnicalPoint = instrumentSetup.CreateSourceTechnicalPointAtSourcePosition();
				return true;
			}
			instrumentSetup.Update(instrumentSetup.CreateSourceTechnicalPointAtSourcePosition(), instrumentSetup.SourceOrientationAzimuthSource, instrumentSetup.SourceOrientationAzimuth);
			return true;
		}

		/// <summary>
		/// Has a Scale in <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SetupApplication">SetupApplication</see>
		/// </summary>
		/// <param name="instrumentSetup"></param>
		/// <returns>NaN if no <see cref="P:Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication.Scale">Scale</see> used.</returns>
		public static double Scale(this ITPSInstrumentSetup instrumentSetup)
		{
			// There is no null check on instrumentSetup, so a null instance fails with a
			// NullReferenceException rather than an ArgumentNullException.
			ITPSSetupApplication tPSSetupApplication = (ITPSSetupApplication)instrumentSetup.SetupApplication;
			// NaN tells the caller that no scale applies, either because there is no setup
			// application or because its calculation options do not include Scale. It is different
			// from a scale of 1.
			if (tPSSetupApplication == null || !((Enum)tPSSetupApplication.SetupCalculationOptions).HasFlag(SetupCalculationOptions.Scale))
			{
				return double.NaN;
			}
			return tPSSetupApplication.Scale;
		}

		/// <summary>
		/// Update ScaleSource of <see cref="P:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.SetupApplication">SetupApplication</see>
		/// when <see cref="P:Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication.SetupMethod">SetupMethod</see> is SetOrientation.
		/// </summary>
		/// <param name="scaleSource"></param>
		/// <param name="instrumentSetup"></param>
		public static void UpdateScaleSourceTechnicalPoint(this ITPSInstrumentSetup instrumentSetup, ITechnicalPoint scaleSource)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			ITPSSetupApplication tPSSetupApplication = (ITPSSetupApplication)instrumentSetup.SetupApplication;
			// A scale source is stored only for the SetOrientation method. Other methods, a
			// missing application, or an empty observation list leave everything unchanged with no
			// error.
			if (tPSSetupApplication == null || tPSSetupApplication.SetupMethod != TPSSetupMethod.SetOrientation)
			{
				return;
			}
			// Only the first observation carries the scale source.
			ITPSSetupObservation tPSSetupObservation = tPSSetupApplication.SetupObservations.FirstOrDefault();
			if (tPSSetupObservation != null)
			{
				tPSSetupObservation.ScaleSource = scaleSource;
			}
		}

		/// <summary>
		/// Returns ScaleSource when using <see cref="F:Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.SetOrientation">SetOrientation</see>.
		/// </summary>
		/// <param name="instrumentSetup">The <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see>.</param>
		/// <returns></returns>
		/// <exception cref="T:System.ArgumentNullException">The given <paramref name="instrumentSetup">instrumentSetup</paramref> is null reference.</exception>
		public static ITechnicalPoint ScaleSourceTechnicalPoint(this ITPSInstrumentSetup instrumentSetup)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			ITPSSetupApplication tPSSetupApplication = (ITPSSetupApplication)instrumentSetup.SetupApplication;
			// The method returns null for any setup method other than SetOrientation. When
			// SetOrientation has no observations, FirstOrDefault yields null and that null is
			// passed to ScaleSourceTechnicalPoint.
			if (tPSSetupApplication != null && tPSSetupApplication.SetupMethod == TPSSetupMethod.SetOrientation)
			{
				return tPSSetupApplication.SetupObservations.FirstOrDefault().ScaleSourceTechnicalPoint();
			}
			return null;
		}

		/// <summary>
		/// Update Orientation of <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see> with given <paramref name="orientationAzimuthSource"/> and <paramref name="orientationAzimuth"/>, 
		/// the given <paramref name="orientationAzimuthSource"/> can be NULL, and TP of the <paramref name="instrumentSetup"/> has no change.
		/// </summary>
		/// <param name="instrumentSetup">The <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see>.</param>
		/// <param name="orientationAzimuthSource">The <see cref="T:Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource">orientation azimuth source</see>.
		/// It can be NULL.</param>
		/// <param name="orientationAzimuth">The <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see> orientation azimuth.</param>
		/// <exception cref="T:System.ArgumentNullException">The given <paramref name="instrumentSetup">instrumentSetup</paramref> is null reference.</exception>
		public static void Update(this ITPSInstrumentSetup instrumentSetup, OrientationAzimuthSource orientationAzimuthSource, double orientationAzimuth)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			// The previous orientation is copied into the Source fields only when the source kind
			// changes. Calling again with the same source overwrites OrientationAzimuth alone and
			// keeps the earlier source values.
			if (instrumentSetup.OrientationAzimuthSource != orientationAzimuthSource)
			{
				// The old values must be saved before OrientationAzimuthSource is overwritten on
				// the next line, or the source record would capture the new kind.
				instrumentSetup.SourceOrientationAzimuth = instrumentSetup.OrientationAzimuth;
				instrumentSetup.SourceOrientationAzimuthSource = instrumentSetup.OrientationAzimuthSource;
				instrumentSetup.OrientationAzimuthSource = orientationAzimuthSource;
			}
			instrumentSetup.OrientationAzimuth = orientationAzimuth;
		}

		/// <summary>
		/// Update <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see> with given <paramref name="technicalPoint"/>, 
		/// <paramref name="orientationAzimuthSource"/> and <paramref name="orientationAzimuth"/>.
		/// </summary>
		/// 
		/// <param name="instrumentSetup">The <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see>.</param>
		/// <param name="technicalPoint">The technical point.</param>
		/// <param name="orientationAzimuthSource">The <see cref="T:Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource">orientation azimuth source</see>.
		/// It can be NULL.</param>
		/// <param name="orientationAzimuth">The <see cref="T:Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup">instrument</see> orientation azimuth.</param>
		/// <exception cref="T:System.ArgumentNullException">The given <paramref name="instrumentSetup">instrumentSetup</paramref> is null reference.</exception>
		public static void Update(this ITPSInstrumentSetup instrumentSetup, ITechnicalPoint technicalPoint, OrientationAzimuthSource orientationAzimuthSource, double orientationAzimuth)
		{
			if (instrumentSetup == null)
			{
				throw new ArgumentNullException("instrumentSetup");
			}
			// The point is assigned first and the orientation is changed afterwards, so a changed
			// source kind still records the prior orientation as the source.
			instrumentSetup.TechnicalPoint = technicalPoint;
			instrumentSetup.Update(orientationAzimuthSource, orientationAzimuth);
		}

		/// <summary>
		/// Builds the point used when reverting to source: a clone of SourceTechnicalPoint, moved
		/// to SourcePosition when one is recorded. Callers in this class reach it only after
		/// checking that SourceTechnicalPoint is not null.
		/// </summary>
		internal static ITechnicalPoint CreateSourceTechnicalPointAtSourcePosition(this ITPSInstrumentSetup instrumentSetup)
		{
			ITechnicalPoint technicalPoint = ((ITechnicalPoint)((ITPSInstrumentSetup)instrumentSetup).SourceTechnicalPoint).Clone();
			if (technicalPoint != null && ((ITPSInstrumentSetup)instrumentSetup).SourcePosition != null)
			{
				technicalPoint.Position = ((ITPSInstrumentSetup)instrumentSetup).SourcePosition;
			}
			// A clone that is not an Entity is wrapped in a new TechnicalPoint, so the value
			// returned is always an Entity.
			if (!(technicalPoint is Entity))
			{
				return new TechnicalPoint(technicalPoint);
			}
			return technicalPoint;
		}
	}
}

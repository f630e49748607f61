/*
 * Base class that maps a camera event to the logged position and to the vehicle and gimbal
 * attitudes recorded around it. All lookups work on SortedLists keyed by seconds since
 * DateTime.MinValue and pick the first entry whose key is at or after the wanted time, so LINQ
 * First throws if a list ends before that time. Positions are searched with the event's own time,
 * while attitudes are searched with a key from getTimeKey, which converts the event time into ROS
 * time through the time-reference list. Subclasses build GetEventPosition on these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using EVRILIX.UAV.GenericToolsCs;
using EVRILIX.UAV.LeverArmCli;
using EVRILIX.UAV.MetaDataMaker;
using EVRILIX.UAV.RawDataReader;

namespace EVRILIX.UAV.MetaData
{
	public abstract class PositionCalculator
	{
		#region vars

		private SortedList<double, UAVPosition> positions;
		private SortedList<double, UAVOrientation> uavAttitude;
		private SortedList<double, UAVOrientation> gimbalAttitude;
		/// <summary>
		/// Keyed by event clock time; each value carries the ROS seconds and nanoseconds recorded
		/// for that instant, which getTimeKey uses to translate event times.
		/// </summary>
		private SortedList<DateTime, UAVEvent> timeReference;

		private bool interpolation;
		private bool bVerbose;
		/// <summary>
		/// Delay in milliseconds added to the key when looking up gimbal attitude.
		/// </summary>
		private double vehicleGimbalLatency;

		#endregion vars

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PositionCalculator(
			SortedList<double, UAVPosition> positions, 
			SortedList<double, UAVOrientation> uavAttitude,
			SortedList<double, UAVOrientation> gimbalAttitude, 
			SortedList<DateTime, UAVEvent> timeReference, 
			bool interpolateEvtPosition, 
			bool verbose, 
			double latencyMilliseconds)
		{
			this.positions = positions;
			this.uavAttitude = uavAttitude;
			this.gimbalAttitude = gimbalAttitude;
			this.timeReference = timeReference;
			Verbose = verbose;
			vehicleGimbalLatency = latencyMilliseconds;
			InterpolateEventPosition = interpolateEvtPosition;

		}//PositionCalculator()


		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract UAVPosition GetEventPosition(UAVEvent evt, out Tuple<UAVPosition, UAVPosition> interpolationData);


		[MethodImpl(MethodImplOptions.NoInlining)]
		public UAVPosition MapEventPosition(UAVEvent evt, out Tuple<UAVPosition, UAVPosition> interpolationData)
		{
			interpolationData = null;
			// Seconds since DateTime.MinValue, the same scale as the Positions keys.
			var evtTime = evt.Time.Subtract(DateTime.MinValue).TotalSeconds;
			var posKeyValuePair = Positions.First(x => x.Key >= evtTime);
			if (posKeyValuePair.Value == null) {
				return null;
			}

			// Interpolation needs a previous sample, so an event matching the first entry (index
			// 0) returns that entry unchanged, with interpolationData left null.
			if (InterpolateEventPosition)
			{
				var index = Positions.IndexOfKey(posKeyValuePair.Key);
                if (index >= 1)
				{
					// The bracketing times come from each sample's Time, not from its list key.
					double x1 = Positions.Values[index - 1].Time.Subtract(DateTime.MinValue).TotalSeconds;
					double x2 = posKeyValuePair.Value.Time.Subtract(DateTime.MinValue).TotalSeconds;
					interpolationData = new Tuple<UAVPosition, UAVPosition>(Positions.Values[index - 1], posKeyValuePair.Value);
					// Latitude and longitude go through the angle-aware interpolation and height
					// through plain linear interpolation; the new object carries only these three
					// values.
					return new UAVPosition()
					{
						Latitude = Interpolation.LinearInterpolateAngleDeg(
							x1, Positions.Values[index - 1].Latitude, 
							x2, posKeyValuePair.Value.Latitude, evtTime),

						Longitude = Interpolation.LinearInterpolateAngleDeg(
							x1, Positions.Values[index - 1].Longitude,
							x2, posKeyValuePair.Value.Longitude, evtTime),

						EllipsoidHeight = Interpolation.Linear(
							x1, Positions.Values[index - 1].EllipsoidHeight, 
							x2, posKeyValuePair.Value.EllipsoidHeight, evtTime)
					};

				}
			}
			return posKeyValuePair.Value;
		}//MapEventPosition()


		[MethodImpl(MethodImplOptions.NoInlining)]
		public UAVOrientation MapUAVAttitude(UAVEvent evt)
		{
			var key = getTimeKey(evt);
			if (key == null){
				return null;
			}
			var yprKeyValuePair = uavAttitude.First(x => x.Key >= key);
			var index = uavAttitude.IndexOfKey(yprKeyValuePair.Key);
			return yprKeyValuePair.Value;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MapAttitudes(double? timeKey, out UAVOrientation vehicleAttitudeValue, out UAVOrientation gimbalAttitudeValue)
		{
			// Both lookups return the first sample at or after the key, not the nearest one or an
			// interpolated one.
			var yprKeyValuePair = uavAttitude.First(x => x.Key >= timeKey);
			vehicleAttitudeValue = yprKeyValuePair.Value;
			var yprIndex = uavAttitude.IndexOfKey(yprKeyValuePair.Key);

			// The latency is converted from milliseconds to seconds, so with a latency of 40 the
			// gimbal sample is searched from timeKey + 0.04.
			var catKeyValuePair = gimbalAttitude.First(x => x.Key >= timeKey + VehicleGimbalLatency * 0.001);
			gimbalAttitudeValue = catKeyValuePair.Value;
			var catIndex = gimbalAttitude.IndexOfKey(catKeyValuePair.Key);
		}//MapAttitudes (void)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double? getTimeKey(UAVEvent evt)
		{
			var timeRefKeyValuePair = TimeReference.First(x => x.Key.Subtract(DateTime.MinValue).TotalSeconds >= evt.Time.Subtract(DateTime.MinValue).TotalSeconds);
			DateTime ROSTime;
			// If that entry has no ROS stamp, the event's own ROS seconds and nanoseconds give the
			// key directly.
			if (timeRefKeyValuePair.Value == null)
			{
				return Converters.rosTimeToDateTime(evt.Seconds, evt.Nanoseconds).Subtract(DateTime.MinValue).TotalSeconds;
			}
			else
			{
				ROSTime = Converters.rosTimeToDateTime(timeRefKeyValuePair.Value.Seconds, timeRefKeyValuePair.Value.Nanoseconds);
			}

			// When an earlier entry exists, ROS time is recomputed with Interpolation.Linear over
			// that entry and the matched one, evaluated at the event time; for the first entry,
			// the matched entry's ROS time is used as it is.
			if (TimeReference.IndexOfKey(timeRefKeyValuePair.Key) > 0)
			{
				var i = TimeReference.IndexOfKey(timeRefKeyValuePair.Key) - 1;
				var timeRef1 = TimeReference.ElementAt(i);
				var timeRef2 = timeRefKeyValuePair;
				double ms_Ref1 = timeRef1.Key.Subtract(DateTime.MinValue).TotalSeconds;
				double ms_Ref2 = timeRef2.Value.Seconds + timeRef2.Value.Nanoseconds * 1E-9;
				double ms_RefPl1 = timeRef1.Value.Seconds + timeRef1.Value.Nanoseconds * 1E-9;
				double ms_RefPl2 = timeRef2.Key.Subtract(DateTime.MinValue).TotalSeconds;
				double ms_Actual = evt.Time.Subtract(DateTime.MinValue).TotalSeconds;
				ROSTime = Converters.rosTimeToDateTime(Interpolation.Linear(ms_Ref1, ms_RefPl1, ms_RefPl2, ms_Ref2, ms_Actual), 0);
			}
			// Returned as seconds since DateTime.MinValue, the scale used by the attitude list
			// keys.
			return ROSTime.Subtract(DateTime.MinValue).TotalSeconds;
		}

		public SortedList<double, UAVPosition> Positions
		{
			get { return positions; }
			set { positions = value; }
		}

		public SortedList<double, UAVOrientation> UavAttitude
		{
			get { return uavAttitude; }
			set { uavAttitude = value; }
		}

		public SortedList<double, UAVOrientation> GimbalAttitude
		{
			get { return gimbalAttitude; }
			set { gimbalAttitude = value; }
		}

		public bool InterpolateEventPosition
		{
			get { return interpolation; }
			set { interpolation = value; }
		}

		public bool Verbose
		{
			get { return bVerbose; }
			set { bVerbose = value; }
		}

		public SortedList<DateTime, UAVEvent> TimeReference
		{
			get { return timeReference; }
			set { timeReference = value; }
		}

		/// <summary>
		/// In milliseconds; read by MapAttitudes.
		/// </summary>
		public double VehicleGimbalLatency
		{
			get { return vehicleGimbalLatency; }
			set { vehicleGimbalLatency = value; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public UAVOrientation MapGimbalAttitude(UAVEvent evt)
		{
			// Unlike MapAttitudes, this lookup ignores VehicleGimbalLatency.
			var key = getTimeKey(evt);
			if (key == null)
			{
				return null;
			}
			var yprKeyValuePair = gimbalAttitude.First(x => x.Key >= key);
			var index = gimbalAttitude.IndexOfKey(yprKeyValuePair.Key);
			return yprKeyValuePair.Value;
		}

	}//PositionCalculator (class)
}//EVRILIX.UAV.MetaData (namespace)

/*
 * Turns a logged antenna position at a camera event into a camera position and orientation. It
 * takes the event's position from the base class and looks up vehicle and gimbal attitude by a
 * ROS-time key, with the gimbal lookup shifted by the configured latency. It then passes all three
 * to a ManagedLeverArm, which applies the antenna, vehicle and gimbal offsets. The exterior
 * orientation combined from the vehicle and gimbal attitudes is written into the returned
 * position's roll, pitch and heading.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EVRILIX.UAV.GenericToolsCs;
using EVRILIX.UAV.LeverArmCli;
using EVRILIX.UAV.MetaDataMaker;
using EVRILIX.UAV.RawDataReader;

namespace EVRILIX.UAV.MetaData
{
	public class LeverArmPositionCalculator : PositionCalculator
	{
		#region props and vars

		/// <summary>
		/// Built once from the mounting offsets in the constructor and reused for every event.
		/// </summary>
		private ManagedLeverArm leverArm; 

		#endregion props and vars


		[MethodImpl(MethodImplOptions.NoInlining)]
		public LeverArmPositionCalculator(
			ManagedLeverArmOffset antenna,
			ManagedLeverArmOffset uav,
			ManagedLeverArmOffset gimbal,
			double gimbalAxisDistance,
			double cameraGimbalDistance,
			SortedList<double, UAVPosition> positions,
			SortedList<double, UAVOrientation> uavAttitude,
			SortedList<double, UAVOrientation> gimbalAttitude,
			SortedList<DateTime, UAVEvent> timeReference,
			bool interpolation,
			bool verbose,
			double latency)
			: base(positions, uavAttitude, gimbalAttitude, timeReference, interpolation, verbose, latency)
		{

			leverArm = new ManagedLeverArm(antenna, uav, gimbal, gimbalAxisDistance, cameraGimbalDistance);

		}//LeverArmPositionCalculator()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override UAVPosition GetEventPosition(UAVEvent evt, out Tuple<UAVPosition, UAVPosition> interpolationData)
		{
			// The position lookup uses the event's own time, while the attitude lookups below use
			// the ROS-time key from getTimeKey.
			var pos = MapEventPosition(evt, out interpolationData);

			var key = getTimeKey(evt);
			UAVOrientation VehicleAttitude;
			UAVOrientation GimbalAttitude;
			MapAttitudes(key, out VehicleAttitude, out GimbalAttitude);
			MapUAVAttitude(evt);
			MapGimbalAttitude(evt);
			// Any missing input yields null rather than a partial result, so callers must handle
			// events with no usable data.
			if ( pos == null
				|| VehicleAttitude == null
				|| GimbalAttitude == null)
			{
				if(Verbose)
				{
					Console.WriteLine("Attitude or position data not found for the time: "+evt.Time.ToLongTimeString());
				}
				return null;
			}
			ManagedGPSPositionDD rtkPosn_DD = new ManagedGPSPositionDD(pos.Latitude, pos.Longitude, pos.EllipsoidHeight);
			// ManagedAttitude takes its arguments in the order pitch, heading, roll, which differs
			// from the roll, pitch, heading order used when the result is filled in below.
			ManagedAttitude vehicleAttitude = new ManagedAttitude(VehicleAttitude.Pitch, VehicleAttitude.Heading, VehicleAttitude.Roll);
			ManagedAttitude gimbalAttitude = new ManagedAttitude(GimbalAttitude.Pitch, GimbalAttitude.Heading, GimbalAttitude.Roll);

			ManagedGPSPositionDD CalcLatLon = leverArm.CalculateLeverArm(rtkPosn_DD, vehicleAttitude, gimbalAttitude);

			UAVOrientation ExteriorVals = new ExteriorOrientation().Compute(VehicleAttitude, GimbalAttitude);
			var p = new UAVPosition()
			{
				Year = pos.Year,
				Month = pos.Month,
				Day = pos.Day,
				Hour = pos.Hour,
				Minute = pos.Minute,
				Second = pos.Second,
				Millisecond = pos.Millisecond,
				EllipsoidHeight = CalcLatLon.getAlt(),
				Time = pos.Time
			};
			if (CalcLatLon != null)
			{
				p.Longitude = CalcLatLon.getLon();
				p.Latitude = CalcLatLon.getLat();
			}
			if (ExteriorVals != null)
			{
				p.Roll = ExteriorVals.Roll;
				p.Pitch = ExteriorVals.Pitch;
				p.Heading = ExteriorVals.Heading;
			}
			return p;
		}//GetEventPosition()

	}//LeverArmPositionCalculator (class)

}//EVRILIX.UAV.MetaData (namespace)

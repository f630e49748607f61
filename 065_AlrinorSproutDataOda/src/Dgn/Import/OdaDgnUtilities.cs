/*
 * Opens a DGN file through the ODA Teigha runtime, passes the loaded database to a caller's
 * callback, then shuts the runtime down again, and maps ODA model unit measures to the program's
 * linear units. ExecuteWithDatabase brings up the Rx and GS services, loads the TG_SwigDbMgd
 * module, reads the file, and calls the action only while the database is open.
 */
using System;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Math.Units;
using NLog;
using Teigha.Core;
using Teigha.TG;
using OdDgModel = Teigha.TG.OdDgModel;

namespace Alrinor.Sprout.Data.Oda.Dgn.Import
{
	internal static partial class OdaDgnUtilities
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public static void ExecuteWithDatabase(string fileName, Action<OdDgDatabase> action)
		{
			// A missing file or a null action returns without running anything, so the caller sees
			// the same outcome as a successful run.
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return;
			}
			if (action == null)
			{
				return;
			}
			using (RxSystemServicesImpl odRxSystemServicesImpl = new RxSystemServicesImpl())
			{
				using (OdaDgnHostAppServices odaDgnHostAppServices = new OdaDgnHostAppServices())
				{
					// Rx is initialized before GS, and the finally block undoes them in the
					// reverse order, GS first and then Rx.
					Globals.odrxInitialize(odRxSystemServicesImpl);
					Globals.odgsInitialize();
					try
					{
						Globals.odrxDynamicLinker().loadModule("TG_SwigDbMgd", false);
						// kShareDenyNo lets other processes keep the file open; the using block
						// disposes the database before the finally block uninitializes the
						// runtime.
						using (OdDgDatabase odDgDatabase = odaDgnHostAppServices.readFile(fileName, FileShareMode.kShareDenyNo, false))
						{
							if (odDgDatabase != null)
							{
								action(odDgDatabase);
							}
						}
					}
					catch (OdError odError)
					{
						Logger.Debug(CultureInfo.InvariantCulture, "Got OdError " + odaDgnHostAppServices.getErrorDescription((uint)odError.code()));
						// Read errors from ODA are rethrown as InvalidDataException carrying the
						// ODA error text; any other exception is logged and rethrown to the
						// caller.
						throw new InvalidDataException(odaDgnHostAppServices.getErrorDescription((uint)odError.code()), odError);
					}
					catch (Exception ex)
					{
						Logger.Debug(ex);
						throw;
					}
					finally
					{
						// Errors from shutdown are logged and swallowed, so they do not replace an
						// exception already in flight.
						try
						{
							Globals.odgsUninitialize();
							Globals.odrxUninitialize();
						}
						catch (OdError odError2)
						{
							Logger.Debug(CultureInfo.InvariantCulture, "Got OdError " + odaDgnHostAppServices.getErrorDescription((uint)odError2.code()));
						}
					}
				}
			}
		}

		/// <summary>
		/// kMaster and any value not listed fall back to Millimeter; the standard, sub, UOR and
		/// sentinel members throw InvalidDataException instead.
		/// </summary>
		public static LinearUnit ToLinearUnit(OdDgModel.UnitMeasure unitMeasure)
		{
			switch (unitMeasure)
			{
			case OdDgModel.UnitMeasure.kMicrometre:
				return LinearUnit.Micrometer;
			case OdDgModel.UnitMeasure.kMillimetre:
				return LinearUnit.Millimeter;
			case OdDgModel.UnitMeasure.kCentimetre:
				return LinearUnit.Centimeter;
			case OdDgModel.UnitMeasure.kDecimetre:
				return LinearUnit.Decimeter;
			case OdDgModel.UnitMeasure.kFoot:
				return LinearUnit.Foot;
			case OdDgModel.UnitMeasure.kInch:
				return LinearUnit.Inch;
			case OdDgModel.UnitMeasure.kYard:
				return LinearUnit.Yard;
			case OdDgModel.UnitMeasure.kMetre:
				return LinearUnit.Meter;
			case OdDgModel.UnitMeasure.kMile:
				return LinearUnit.Mile;
			case OdDgModel.UnitMeasure.kMaster:
				return LinearUnit.Millimeter;
			case OdDgModel.UnitMeasure.kStd:
			case OdDgModel.UnitMeasure.kSub:
			case OdDgModel.UnitMeasure.kUor:
			case OdDgModel.UnitMeasure.kLast:
			case OdDgModel.UnitMeasure.kSup:
			case OdDgModel.UnitMeasure.kNumTypes:
			case OdDgModel.UnitMeasure.kUnits:
				throw new InvalidDataException("odaDgModel.unitMeasure is an unsupported value");
			default:
				return LinearUnit.Millimeter;
			}
		}
	}
}

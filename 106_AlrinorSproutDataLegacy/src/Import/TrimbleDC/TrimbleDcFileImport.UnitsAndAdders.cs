/*
 * Takes the unit settings from the parsed data records and keeps the points and transformation
 * sets found during import. DetermineUnits uses the first header record to set the linear,
 * angular, pressure and temperature units. Points are stored by their point id, and transformation
 * sets are appended to a collection.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
using Alrinor.Sprout.Data.Legacy.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Properties;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleDC
{
    /// <summary>
    /// Represents the Trimble's data collector (DC) data file import.
    /// </summary>
    internal sealed partial class TrimbleDcFileImport : TrimbleDcFile
    {
        private void DetermineUnits()
        {
            // Only the first header record counts. If there is none, the four unit fields keep
            // whatever values they already held.
            var headerRecord = dataRecords.OfType<HeaderRecord>().FirstOrDefault();

            if (headerRecord != null)
            {
                linearUnit = ToLinearUnit(headerRecord.DistanceUnits);
                angularUnit = ToAngularUnit(headerRecord.AngleUnits);
                pressureUnit = ToPressureUnit(headerRecord.PressureUnits);
                temperatureUnit = ToTemperatureUnit(headerRecord.TemperatureUnits);
            }
        }

        private void AddAbstractPoint(AbstractPoint point)
        {
            // The result of TryAdd is discarded, so a point whose add fails goes unreported.
            this.abstractPoints.TryAdd(point.PointId, point);
        }

        private void AddTransformationSet(TransformationSet transformationSet)
            => this.existingTransformationSets.Add(transformationSet);
    }
}

/*
 * Helpers for an Alrinor XML import that turn line codes and sensor data into domain objects,
 * judge level measurement sequences, and write collected entities to a catalog operation unit.
 * ProcessPointCodes fills or updates the code instance, code and code group it gets by reference,
 * so the caller keeps whatever it creates. The Put methods read fields that the import fills
 * elsewhere (the code table builder, the lookup table, free codes, independent technical points
 * and modified existing entities) and send each one to the unit with the flag set to true.
 * DiscoverLevelMethod reads the order of sight types, while IsCompleted and IsSightMeasurement
 * check single setups and measurements.
 */
using Alrinor.Sprout.Data.Legacy;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.Legacy.Import
{
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
        /// <summary>
        /// Holds entities that already existed and were changed during import, so they can be
        /// stored again together with the new ones.
        /// </summary>
        /// <summary>
        /// Kept in a set keyed by identity, so the same technical point object is stored only once.
        /// </summary>


        private void ProcessPointCodes(CodeKind codeKind, AlrinorXmlJobApplicationLineCode alrinorXmlJobApplicationLineCode, 
            ref CodeInstance codeInstance, ref CodeGroup codeGroup, ref Code code)
        {
            // A null line code and a missing or empty CodeId both leave all three reference
            // arguments untouched.
            if (string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode?.CodeId))
                return;

            // CodeId "0" is skipped only when its attributes are also "0". For example, attributes
            // "0", "0" and six nulls give the set {"0"} and the method returns. Attributes "0" and
            // "5" give two entries, and the code is processed.
            if (alrinorXmlJobApplicationLineCode.CodeId == "0")
            {
                // A set collapses repeated values, so any number of "0" attributes counts as one
                // entry.
                var attributeValues = new HashSet<string>();
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute1Value);
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute2Value);
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute3Value);
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute4Value);
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute5Value);
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute6Value);
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute7Value);
                attributeValues.AddIfNotNull(alrinorXmlJobApplicationLineCode.Attribute8Value);

                // If every attribute is null, Count is 0 and the code is still processed.
                if (attributeValues.Count == 1 && attributeValues.First() == "0")
                    return;
            }

            // A null reference makes a new object that the caller receives through ref. An
            // existing one only gets its CodeId or Name overwritten and keeps its other state.
            if (codeInstance == null)
            {
                codeInstance = new CodeInstance(alrinorXmlJobApplicationLineCode.CodeId, DataSource);
            }
            else
            {
                codeInstance.CodeId = alrinorXmlJobApplicationLineCode.CodeId;
            }

            if (code == null)
            {
                code = new Code(alrinorXmlJobApplicationLineCode.CodeId, codeKind);
            }
            else
            {
                code.Name = alrinorXmlJobApplicationLineCode.CodeId;
            }

            // A missing group becomes the default group, and the code is then added to whichever
            // group the caller holds.
            if (codeGroup == null)
                codeGroup = CodeGroup.CreateDefaultCodeGroup();

            codeGroup.Codes.Add(code);

            // An empty description leaves any description the reused code already has.
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.CodeDescription))
                code.Description = alrinorXmlJobApplicationLineCode.CodeDescription;

            // Attributes are handled last, after the instance and code carry the current CodeId.
            ProcessCodeAttributes(alrinorXmlJobApplicationLineCode, ref codeInstance, ref code);
        }
        
        private void PutCodeLookupTable(ICatalogOperationUnit catalogOperationUnit)
        {
            if(catalogOperationUnit == null)
                return;

            // The lookup table is merged and stored only when the builder reports changes, so an
            // import that adds no field codes writes nothing here.
            if (codeTableBuilder.IsModified)
            {
                codeLookupTable.AddFieldCodeTable(DataSource, codeTableBuilder, true);
                catalogOperationUnit.Put(codeLookupTable, true);
            }
        }

        private void PutFreeCodes(ICatalogOperationUnit catalogOperationUnit)
        {
            freeCodes.ForEach(fc => catalogOperationUnit.Put(fc, true));
        }

        private void PutIndependentTechnicalPoints(ICatalogOperationUnit catalogOperationUnit)
        {
            // OfType keeps only the elements that are model entities and silently drops any others
            // before they are stored.
            independentTechnicalPoints.OfType<Alrinor.Sprout.Model.Entity>().ForEach(tp => catalogOperationUnit.Put(tp, true));
        }

        private void PutModifiedExistingEntities(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
                return;

            // Each modified existing entity is put again, with the same flag as the newly created
            // ones.
            foreach (var entity in modifiedExistingEntities)
                catalogOperationUnit.Put(entity, true);
        }

        /// <summary>
        /// The argument is typed as object and cast to AlrinorXmlSensorsystem, so callers must pass
        /// that type or null. Null returns null instead of an empty info object.
        /// </summary>
        private static LevelInstrumentInfo CreateLevelInstrumentInfo(object alrinorXmlSensorSystem)
        {
            if (alrinorXmlSensorSystem == null)
                return null;

            var levelInstrumentInfo = new LevelInstrumentInfo();
            // An empty source field leaves the matching property at whatever value
            // LevelInstrumentInfo starts with.
            if (!string.IsNullOrEmpty(((AlrinorXmlSensorsystem) alrinorXmlSensorSystem).SensorId))
            {
                levelInstrumentInfo.SerialNumber = ((AlrinorXmlSensorsystem)alrinorXmlSensorSystem).SensorId;
            }

            if (!string.IsNullOrEmpty(((AlrinorXmlSensorsystem) alrinorXmlSensorSystem).Model))
            {
                levelInstrumentInfo.Name = ((AlrinorXmlSensorsystem) alrinorXmlSensorSystem).Model;
            }

            if (!string.IsNullOrEmpty(((AlrinorXmlSensorsystem) alrinorXmlSensorSystem).Sensortype))
            {
                levelInstrumentInfo.Type = ((AlrinorXmlSensorsystem) alrinorXmlSensorSystem).Sensortype;
            }

            return levelInstrumentInfo;
        }

        /// <summary>
        /// The method walks the sight types in order, starts from BF, and switches to BFFB when F2
        /// follows F1. Any transition the current method does not allow returns Unknown. For
        /// example, B1 F1 B1 F1 gives BF, and B1 F1 F2 B2 B1 gives BFFB. A list with one
        /// measurement of any type returns BF, because no transition is ever checked.
        /// </summary>
        private static LevelMethod DiscoverLevelMethod(IReadOnlyCollection<AlrinorXmlJobApplicationLineMeasurement> measurements)
        {
            if (measurements == null || measurements.Count == 0)
                return LevelMethod.Unknown;

            var detectedMethod = LevelMethod.BF;
            measurementType? previous = null;
            foreach (var m in measurements)
            {
                // The first measurement is only remembered. Rules apply from the second
                // measurement on, each time to the pair of previous and current types.
                if (previous.HasValue)
                {
                    switch (detectedMethod)
                    {
                        case LevelMethod.BF:
                            switch (previous.Value)
                            {
                                // In BF, B1 must be followed by F1. After F1 comes either another
                                // B1 (the next setup) or F2, which switches to BFFB. Any other
                                // previous type, such as B2, is invalid.
                                case measurementType.B1:
                                    if (m.Type != measurementType.F1)
                                        return LevelMethod.Unknown;
                                    break;

                                case measurementType.F1:
                                    // The switch to BFFB happens inside this pair, so later pairs
                                    // are checked against the stricter BFFB cycle.
                                    switch (m.Type)
                                    {
                                        case measurementType.F2:
                                            detectedMethod = LevelMethod.BFFB;
                                            break;
                                        case measurementType.B1:
                                            break;
                                        default:
                                            return LevelMethod.Unknown;
                                    }
                                    break;

                                default:
                                    return LevelMethod.Unknown;
                            }
                            break;


                        // BFFB enforces the fixed cycle B1 to F1 to F2 to B2 and back to B1. For
                        // example, F2 followed by B1 returns Unknown.
                        case LevelMethod.BFFB:
                            switch (previous.Value)
                            {
                                case measurementType.B1:
                                    if (m.Type != measurementType.F1)
                                        return LevelMethod.Unknown;
                                    break;

                                case measurementType.B2:
                                    if (m.Type != measurementType.B1)
                                        return LevelMethod.Unknown;
                                    break;

                                case measurementType.F1:
                                    if (m.Type != measurementType.F2)
                                        return LevelMethod.Unknown;
                                    break;

                                case measurementType.F2:
                                    if (m.Type != measurementType.B2)
                                        return LevelMethod.Unknown;
                                    break;

                                default:
                                    return LevelMethod.Unknown;
                            }
                            break;

                        // Only BF and BFFB can be current here, so this branch is a guard.
                        default:
                            return LevelMethod.Unknown;
                    }
                }

                // The type is recorded after the checks, so each pass compares the current
                // measurement with the one just before it.
                previous = m.Type;
            }

            return detectedMethod;
        }

        /// <summary>
        /// A setup counts as complete only when it has exactly one measurement of the type its
        /// method needs plus exactly one first backsight. Single-pass methods need a first
        /// foresight and return-pass methods a second foresight. Unknown or other methods, a
        /// null setup and an empty list all return false.
        /// </summary>
        private static bool IsCompleted(object levelSetup, LevelMethod levelMethod)
        {
            if (levelSetup == null)
                return false;

            // The object argument is cast to ILevelSetup, and its Measurements list is read
            // directly.
            List<ILevelMeasurement> measurements = ((ILevelSetup) levelSetup).Measurements;
            if (measurements == null || measurements.Count == 0)
                return false;

            switch (levelMethod)
            {
                case LevelMethod.BF:
                case LevelMethod.Trigonometric:
                case LevelMethod.Nivellement1Way:
                    // For example, a BF setup with one ForesightOne and two BacksightOne fails at
                    // the second count.
                    if (measurements.Count(m => m.Kind == LevelMeasurementKind.ForesightOne) != 1)
                        return false;
                    return measurements.Count(m => m.Kind == LevelMeasurementKind.BacksightOne) == 1;

                case LevelMethod.BFFB:
                case LevelMethod.AreaLines:
                case LevelMethod.AreaHeight:
                case LevelMethod.Levelloop:
                case LevelMethod.HeightTransmission:
                case LevelMethod.TrigonometricOneStation:
                    if (measurements.Count(m => m.Kind == LevelMeasurementKind.ForesightTwo) != 1)
                        return false;
                    return measurements.Count(m => m.Kind == LevelMeasurementKind.BacksightOne) == 1;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The object argument is cast to AlrinorXmlJobApplicationLineMeasurement. When
        /// TypeSpecified is false, Type is not looked at.
        /// </summary>
        private static bool IsSightMeasurement(object alrinorXmlJobApplicationLineMeasurement)
        {
            if (alrinorXmlJobApplicationLineMeasurement == null)
                return false;

            if (!((AlrinorXmlJobApplicationLineMeasurement) alrinorXmlJobApplicationLineMeasurement).TypeSpecified)
                return false;

            var type = ((AlrinorXmlJobApplicationLineMeasurement) alrinorXmlJobApplicationLineMeasurement).Type;
            switch (type)
            {
                // Only the four sight types F1, F2, B1 and B2 count. Every other type returns
                // false.
                case measurementType.F1:
                case measurementType.F2:
                case measurementType.B1:
                case measurementType.B2:
                    return true;

                default:
                    return false;
            }
        }
    }
}

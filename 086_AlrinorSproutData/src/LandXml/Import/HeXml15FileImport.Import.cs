namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Linq;
    using Hxml = Alrinor.Sprout.Data.LandXml.HeXml.V15;
    /// <summary>
    /// The HeXml v1.5 File importer.
    /// </summary>
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {

        /// <summary>
        /// Imports a specific implementation of the ILandXml1.5 file into iDesign.
        /// </summary>
        public override void Import(DataContext context)
        {
            // Options stays null if the context carries options of a different type.
            this.Options = context.Options as Dom.Data.LandXmlImportOptions;
             
            // LandXml does not define CRS per Project but per Coordinate System Definitions. CRS is determined by the first definition.
            this.ProcessCoordinateSystem();
            // The CRS is derived from the coordinate system processed just above, so these two
            // calls must stay in this order.
            this.DetermineCRS();

            // The units definition is safe to be done at this point. In LandXml the units definition is part of the Project element and
            // is not defined per CoordinateSystem and because LandXml requires to have this definition at all times it is probably save
            // to work with it.
            this.DetermineUnits();
             
            // Must be assigned before the TPS survey is processed and created below.
            this.tpsSettings = context.TPSSettings;
            
            // A LandXml file can define many projects. Usually the first one contains all information but its not mandatory.
            // For simplicity reasons create one iDesign Project per LandXml file.
            var operationUnit = this.BeginImport(context);
            
            // FinishImport runs even when a step throws, so the operation unit opened by
            // BeginImport is always closed.
            try
            {
                     
                // File related code lists
                this.ProcessCodeLists();
                    
                // Set before points are in order to create the right entities at the end
                this.ProcessTPSSurvey();

                // Create Entities
                this.CreatePoints();

                this.CreateLines();

                this.CreateAreas();

                // Runs after points are created, since the TPS survey processed above determines
                // which point entities are made.
                this.CreateTPSSurvey();

                this.CreateGPSSurvey();
                
                // Must be created last because it depends on e.g. Points to be existing
                this.CreateFreeCodes();

                this.CreateStakeoutApplications();
                    
                // Infrastructures are created before ProcessInfrastructures, which works on the
                // created entities.
                this.CreateInfrastructures(context);
                
                // Process code library
                this.ProcessTechnicalPoints();
                    
                this.ProcessLines();

                this.ProcessAreas();

                this.ProcessInfrastructures();

                this.ProcessGNSSSurvey();

                // ensure a Quality instance (normally already defined through a CodeLookupTable)
                this.EnsureQualitySet(context);

                // Store new Entities
                this.PutCoordinateSystem(operationUnit);
                
                // The TPS survey is stored before the stakeout applications, which are associated
                // with it.
                this.PutTPSSurvey(operationUnit);

                // associate with TPS survey
                this.PutStakeoutApplications(operationUnit);

                this.PutGNSSSurvey(operationUnit);

                this.PutCodeLookupTable(operationUnit);

                this.PutFreeCodes(operationUnit);

                this.PutPoints(operationUnit);

                // Lines, areas and infrastructures are stored only when present, so an empty or
                // null collection skips the call entirely.
                if (this.Lines != null && Enumerable.Any(this.Lines))
                {
                    this.PutLines(operationUnit);
                }

                if (this.Areas != null && Enumerable.Any(this.Areas))
                {
                    this.PutAreas(operationUnit);
                }

                if (this.FacilityParts != null && Enumerable.Any(this.FacilityParts))
                {
                    this.PutInfrastructures(operationUnit);
                }

                this.PutSurfaces(operationUnit);
                    
                this.PutAlignments(operationUnit);

                this.PutModifiedExistingEntities(operationUnit);

                this.PutScans(operationUnit);

                // The context is cast without a check, so it must implement
                // ITransformationSetProvider or the import fails at this point.
#if OTHER_DOMAIN_VERSION // CS0030
                this.PutImages(operationUnit, (Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider)context);
#endif
            }
            finally
            {
                // BeginImport may return null, in which case there is nothing to finish.
                if (operationUnit != null)
                {
                    this.FinishImport(operationUnit);
                }
            }
        }

        #region CoordinateSystems
        
        /// <summary>
        /// Returns null for a null argument. Unlike the other overloads it ignores any "specified"
        /// flags, so every kind is mapped from whatever value the element holds.
        /// </summary>
        private static Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
        {
            if (hexagonCoordinateTypeCoordinates == null)
            {
                return null;
            }
             
            var xmlCoordinateReferenceSystem = new Dom.CoordinateReferenceSystem();

            xmlCoordinateReferenceSystem.CoordinateSystem = ToCoordinateSystemKind(((Hxml.CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).kind);
#if OTHER_DOMAIN_VERSION // CS1503
            xmlCoordinateReferenceSystem.GeodeticDatum = ToGeodeticDatumKind(((Hxml.CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).geodeticDatum);
#endif
            xmlCoordinateReferenceSystem.HeightKind = ToHeightKind(((Hxml.CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalHeightKind);

            return xmlCoordinateReferenceSystem;
        }

        /// <summary>
        /// Missing values fall back to Grid, Local datum and Orthometric height; only kinds flagged
        /// as specified replace these defaults. For example, a file giving only an ellipsoidal
        /// height yields Grid / Local / Ellipsoidal.
        /// </summary>
        private static Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(Hxml.CoordinateKindType coordinateKindType, bool isCoordinateKindTypeSpecified, Hxml.GeodeticDatumKindType geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, Hxml.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            var coordinateSystem = Dom.CoordinateSystemKind.Grid;
            var heightKind = Dom.HeightKind.Orthometric;
            var geodeticDatum = Dom.GeodeticDatumKind.Local;

            if (isCoordinateKindTypeSpecified)
            {
                coordinateSystem = ToCoordinateSystemKind(coordinateKindType);
            }

            if (isGeodeticDatumKindTypeSpecified)
            {
                geodeticDatum = ToGeodeticDatumKind(geodeticDatumKindType);
            }

            if (isHeightKindTypeSpecified)
            {
                heightKind = ToHeightKind(heightKindType);
            }

            var xmlCoordinateReferenceSystem = new Dom.CoordinateReferenceSystem();

            xmlCoordinateReferenceSystem.CoordinateSystem = coordinateSystem;
            xmlCoordinateReferenceSystem.GeodeticDatum = geodeticDatum;
            xmlCoordinateReferenceSystem.HeightKind = heightKind;

            return xmlCoordinateReferenceSystem;
        }

        /// <summary>
        /// Same defaults and rules as the overload above, for the CoordSysKind and
        /// GeodeticDatumKind enums.
        /// </summary>
        private static Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(Hxml.CoordSysKind coordinateKindType, bool isCoordinateKindTypeSpecified, Hxml.GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, Hxml.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            var coordinateSystem = Dom.CoordinateSystemKind.Grid;
            var heightKind = Dom.HeightKind.Orthometric;
            var geodeticDatum = Dom.GeodeticDatumKind.Local;

            if (isCoordinateKindTypeSpecified)
            {
                coordinateSystem = ToCoordinateSystemKind(coordinateKindType);
            }

            if (isGeodeticDatumKindTypeSpecified)
            {
                geodeticDatum = ToGeodeticDatumKind(geodeticDatumKindType);
            }

            if (isHeightKindTypeSpecified)
            {
                heightKind = ToHeightKind(heightKindType);
            }

            var xmlCoordinateReferenceSystem = new Dom.CoordinateReferenceSystem();

            xmlCoordinateReferenceSystem.CoordinateSystem = coordinateSystem;
            xmlCoordinateReferenceSystem.GeodeticDatum = geodeticDatum;
            xmlCoordinateReferenceSystem.HeightKind = heightKind;

            return xmlCoordinateReferenceSystem;
        }

        #endregion

        #region Entities
        #region Annotations
        /// <summary>
        /// Sets the point's Source from the first non-empty of annotation3 and annotation4, falling
        /// back to annotation1 even when that one is null or empty. Nothing happens if either
        /// argument is null.
        /// </summary>
        private static void ProcessAnnotations(object technicalPoint, object hexagonPointAnnotations)
        {
            if (technicalPoint != null && hexagonPointAnnotations != null)
            {
                var pointInfo = (Dom.IPointInfo)technicalPoint;

                if (!string.IsNullOrEmpty(((Hxml.HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3))
                {
#if OTHER_DOMAIN_VERSION // IPointInfo.Source
                    pointInfo.Source = ((Hxml.HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3;
#endif
                }
                else
                {
                    if (!string.IsNullOrEmpty(((Hxml.HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4))
                    {
#if OTHER_DOMAIN_VERSION // IPointInfo.Source
                        pointInfo.Source = ((Hxml.HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4;
#endif
                    }
                    else
                    {
#if OTHER_DOMAIN_VERSION // IPointInfo.Source
                        pointInfo.Source = ((Hxml.HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation1;
#endif
                    }
                }
            }
        }
        #endregion
        #region Quality
        /// <summary>
        /// Copies point accuracy values from the file onto the position's Quality. Both arguments
        /// are cast directly, so they must be of the expected types and pointQuality must not be
        /// null.
        /// </summary>
        private static void ProcessPointQuality(object position, object pointQuality)
        {
            Dom.IQuality quality;
            // A positive Q11, Q22 or Q33 selects the Q-value branch; only when all three are zero
            // or negative are the HYY/HXZ/HZZ values used instead. The Q branch expects the
            // position to already carry a Quality instance, since it writes into it without
            // creating one.
            if (((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q11 > 0 || ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q22 > 0 || ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q33 > 0)
            {
#if OTHER_DOMAIN_VERSION // IPosition2DOr3D
                quality = ((Dom.IPosition2DOr3D)position).Quality;
#endif

                // Q11 and Q22 are written as a pair even if only one of them is positive, so a
                // zero in the other replaces the existing value.
                if (((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q11 > 0 || ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q22 > 0)
                {
#if OTHER_DOMAIN_VERSION // CS0165
                    quality.Q11 = ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q11;
#endif
#if OTHER_DOMAIN_VERSION // CS0165
                    quality.Q22 = ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q22;
#endif
                }

                if (((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q33 > 0)
                {
#if OTHER_DOMAIN_VERSION // IPosition2DOr3D
                    ((Dom.IPosition2DOr3D)position).Quality.Q33 = ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).Q33;
#endif
                }
            }
            else
            {
                // A default Quality of 1 on every axis is created only when the position has none,
                // so an existing Quality is kept and only the values given below are overwritten.
#if OTHER_DOMAIN_VERSION // IPosition2DOr3D, Quality.Clone
                if (((Dom.IPosition2DOr3D)position).Quality == null)
                {
                    // Why is Quality initialized twice? Cause DOM and decorators are constructed in a way that the given Quality holds only for as long as the parent entity does not defines another one. If we would pass the same "Quality" which might also been used by the entity whoose position we request it from it may eventually get messy (accidentely).
                    ((Dom.IPosition2DOr3D)position).Quality = new Dom.Quality { Q11 = 1d, Q22 = 1d, Q33 = 1d }.Clone();
                }
#endif

#if OTHER_DOMAIN_VERSION // IPosition2DOr3D
                quality = ((Dom.IPosition2DOr3D)position).Quality;
#endif
                // The && binds tighter than ||, so a positive HYY alone is enough to take this
                // branch; HXZ only counts when both HYY and HXZ are flagged as specified. When
                // taken, both Q11 and Q22 are overwritten together.
                if (((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HYY > 0 || ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HXZ > 0 && ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HYYSpecified && ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HXZSpecified)
                {
#if OTHER_DOMAIN_VERSION // CS0165
                    quality.Q11 = ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HYY;
#endif
#if OTHER_DOMAIN_VERSION // CS0165
                    quality.Q22 = ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HXZ;
#endif
                }

                // HZZ is copied whenever it is flagged as specified, including a value of zero,
                // unlike the horizontal values which need a positive number.
                if (((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HZZSpecified)
                {
#if OTHER_DOMAIN_VERSION // CS0165
                    quality.Q33 = ((Hxml.HexagonLandXMLPointPointQuality)(pointQuality)).HZZ;
#endif
                }
            }
        }
        #endregion
        #endregion
        #region Conversion
        /// <summary>
        /// Kinds without a match map to Undefined rather than throwing.
        /// </summary>
        private static Dom.CoordinateSystemKind ToCoordinateSystemKind(Hxml.CoordSysKind hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case Hxml.CoordSysKind.Cartesian:
                    return Dom.CoordinateSystemKind.Cartesian;
                case Hxml.CoordSysKind.Ellipsoidal:
                    return Dom.CoordinateSystemKind.Ellipsoidal;
                case Hxml.CoordSysKind.Grid:
                    return Dom.CoordinateSystemKind.Grid;
                case Hxml.CoordSysKind.Vertical:
                    return Dom.CoordinateSystemKind.Vertical;
            }
             
            return Dom.CoordinateSystemKind.Undefined;
        }

        private static Dom.CoordinateSystemKind ToCoordinateSystemKind(Hxml.CoordinateKindType hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case Hxml.CoordinateKindType.cartesian:
                    return Dom.CoordinateSystemKind.Cartesian;
                case Hxml.CoordinateKindType.ellipsoidal:
                    return Dom.CoordinateSystemKind.Ellipsoidal;
                case Hxml.CoordinateKindType.grid:
                    return Dom.CoordinateSystemKind.Grid;
                case Hxml.CoordinateKindType.vertical:
                    return Dom.CoordinateSystemKind.Vertical;
            }
             
            return Dom.CoordinateSystemKind.Undefined;
        }

        /// <summary>
        /// Only European1950 and Local have a counterpart; every other datum becomes Undefined.
        /// </summary>
        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(Hxml.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            switch (hexagonGeodeticDatumKind)
            {
                case Hxml.GeodeticDatumKind.European1950:
                    return Dom.GeodeticDatumKind.European1950;
                case Hxml.GeodeticDatumKind.Local:
                    return Dom.GeodeticDatumKind.Local;
            }
             
            return Dom.GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Same mapping as above for the GeodeticDatumKindType enum.
        /// </summary>
        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(Hxml.GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            switch (hexagonGeodeticDatumKind)
            {
                case Hxml.GeodeticDatumKindType.European1950:
                    return Dom.GeodeticDatumKind.European1950;
                case Hxml.GeodeticDatumKindType.Local:
                    return Dom.GeodeticDatumKind.Local;
            }
             
            return Dom.GeodeticDatumKind.Undefined;
        }
         
        private static Dom.HeightKind ToHeightKind(Hxml.HeightKindType hexagonHeightKind)
        {
            switch (hexagonHeightKind)
            {
                case Hxml.HeightKindType.undefined:
                    return Dom.HeightKind.Undefined;
                case Hxml.HeightKindType.ellipsoidal:
                    return Dom.HeightKind.Ellipsoidal;
                case Hxml.HeightKindType.orthometric:
                    return Dom.HeightKind.Orthometric;
            }

            return Dom.HeightKind.Undefined;
        }
        #endregion
    }
}

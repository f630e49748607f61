namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Linq;

    using HeXml.V13;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Persistence.Contracts;

    internal sealed partial class HeXml13FileImport :
        LandXml12FileImport
    {
        public override void Import(DataContext context)
        {
            // The `as` cast yields null Options when the context returns another options type,
            // while the TPSSettings cast below throws InvalidCastException in that case.
#if OTHER_DOMAIN_VERSION
            this.Options = context.GetOptions() as Alrinor.Sprout.Dom.Data.LandXmlImportOptions;
#endif
#if OTHER_DOMAIN_VERSION
            this.tpsSettings = (TPSSettings)context.GetTPSSettings();
#endif

            this.DetermineUnits();
            this.DetermineCRS();
            this.ProcessCoordinateSystem();

            // Units, CRS and coordinate system are resolved before the catalog unit is opened, so
            // a failure there leaves nothing open to dispose.
            ICatalogOperationUnit unit = base.BeginImport(context);
            try
            {
                this.CreatePoints();
                this.ProcessTechnicalPoints();
                this.CreateTPSSurvey();

                // The null-conditional makes a null collection count as empty, so each Process
                // step runs only after its Create step produced at least one item.
                if (this.Measurements?.Any() == true)
                { this.ProcessTPSSurvey(); }

                this.CreateLines();

                if (this.Lines?.Any() == true)
                { this.ProcessLines(); }

                this.CreateAreas();

                if (this.Areas?.Any() == true)
                { this.ProcessAreas(); }

                this.CreateStakeoutApplications();
                this.CreateInfrastructures(context);

                if (this.FacilityParts?.Any() == true)
                { this.ProcessInfrastructures(); }

                base.EnsureQualitySet(context);

                this.CreateFreeCodes();

                // Every Put step writes into the same unit, so all of them share its lifetime and
                // are released together in the finally block.
                this.PutCoordinateSystem(unit);
                this.PutTPSSurvey(unit);
                this.PutStakeoutApplications(unit);
                this.PutLines(unit);
                this.PutAreas(unit);
                this.PutSurfaces(unit);
                this.PutCodeLookupTable(unit);
                this.PutFreeCodes(unit);
                this.PutImages(unit, context.TransformationSetProvider);

                // The GNSS survey is created, processed and put only after images are put. Points,
                // alignments and infrastructures come after it, so reordering changes which
                // entities exist when each later step runs.
                this.CreateGPSSurvey();
                this.ProcessGNSSSurvey();
                this.PutGNSSSurvey(unit);

                this.PutPoints(unit);
                this.PutAlignments(unit);
                this.PutInfrastructures(unit);
                this.PutModifiedExistingEntities(unit);
            }
            finally
            {
                // The unit is disposed even when a step throws. The null check skips Dispose when
                // BeginImport returned no unit.
                if (unit != null)
                { unit.Dispose(); }
            }
        }

        /// <summary>
        /// Returns null for null input. Any object that is not a CoordinateTypeCoordinates makes
        /// the casts below throw InvalidCastException.
        /// </summary>
        private static Alrinor.Sprout.Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
        {
            if (hexagonCoordinateTypeCoordinates == null) { return null; }

            var coordinateReferenceSystem = new Dom.CoordinateReferenceSystem();

            coordinateReferenceSystem.CoordinateSystem = (Alrinor.Sprout.Dom.CoordinateSystemKind)
                HeXml13FileImport.ToCoordinateSystemKind(
                    ((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).coordinateSystemKind);

            coordinateReferenceSystem.GeodeticDatum = (Alrinor.Sprout.Dom.GeodeticDatumKind)
                HeXml13FileImport.ToGeodeticDatumKind(
                    ((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).GeodeticDatum);

            coordinateReferenceSystem.HeightKind = (Alrinor.Sprout.Dom.HeightKind)
                HeXml13FileImport.ToHeightKind(
                    ((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalHeightKind);

            return coordinateReferenceSystem;
        }

        /// <summary>
        /// Each part whose "specified" flag is false falls back to a default instead of the value
        /// passed in. Example: all flags false gives Projection, Local and OrthometricLocal.
        /// </summary>
        private static Alrinor.Sprout.Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(
            CoordinateKindType coordinateKindType,
            bool isCoordinateKindTypeSpecified,
            GeodeticDatumKindType geodeticDatumKindType,
            bool isGeodeticDatumKindTypeSpecified,
            HeightKindType heightKindType,
            bool isHeightKindTypeSpecified)
        {
            Dom.CoordinateSystemKind coordinateSystemKind;
            Dom.GeodeticDatumKind geodeticDatumKind;
            Dom.HeightKind heightKind;

            if (isCoordinateKindTypeSpecified)
            {
                coordinateSystemKind =
                    (Alrinor.Sprout.Dom.CoordinateSystemKind)ToCoordinateSystemKind(coordinateKindType);
            }
            else
            { coordinateSystemKind = Dom.CoordinateSystemKind.Projection; }

            if (isGeodeticDatumKindTypeSpecified)
            {
                geodeticDatumKind =
                    (Alrinor.Sprout.Dom.GeodeticDatumKind)ToGeodeticDatumKind(geodeticDatumKindType);
            }
            else
            { geodeticDatumKind = (Alrinor.Sprout.Dom.GeodeticDatumKind)Dom.GeodeticDatumKind.Local; }

            if (isHeightKindTypeSpecified)
            {
                heightKind =
                    (Alrinor.Sprout.Dom.HeightKind)ToHeightKind(heightKindType);
            }
            else
            { heightKind = Dom.HeightKind.OrthometricLocal; }

            return new Dom.CoordinateReferenceSystem
            {
                CoordinateSystem = coordinateSystemKind,
                GeodeticDatum = geodeticDatumKind,
                HeightKind = heightKind
            };
        }

        /// <summary>
        /// Same defaults as the overload above, for the CoordSysKind and GeodeticDatumKind enum
        /// types.
        /// </summary>
        private static Alrinor.Sprout.Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(
            CoordSysKind coordinateKindType,
            bool isCoordinateKindTypeSpecified,
            GeodeticDatumKind geodeticDatumKindType,
            bool isGeodeticDatumKindTypeSpecified,
            HeightKindType heightKindType,
            bool isHeightKindTypeSpecified)
        {
            Dom.CoordinateSystemKind coordinateSystemKind;
            Dom.HeightKind heightKind;
            Dom.GeodeticDatumKind geodeticDatumKind;

            if (isCoordinateKindTypeSpecified)
            {
                coordinateSystemKind =
                    (Alrinor.Sprout.Dom.CoordinateSystemKind)
                    ToCoordinateSystemKind(coordinateKindType);
            }
            else
            { coordinateSystemKind = Dom.CoordinateSystemKind.Projection; }

            if (isGeodeticDatumKindTypeSpecified)
            {
                geodeticDatumKind =
                    (Alrinor.Sprout.Dom.GeodeticDatumKind)
                    ToGeodeticDatumKind(geodeticDatumKindType);
            }
            else
            { geodeticDatumKind = (Alrinor.Sprout.Dom.GeodeticDatumKind)Dom.GeodeticDatumKind.Local; }

            if (isHeightKindTypeSpecified)
            {
                heightKind =
                    (Alrinor.Sprout.Dom.HeightKind)ToHeightKind(heightKindType);
            }
            else
            { heightKind = Dom.HeightKind.OrthometricLocal; }

            var coordinateReferenceSystem = new Dom.CoordinateReferenceSystem();
            coordinateReferenceSystem.CoordinateSystem = coordinateSystemKind;
            coordinateReferenceSystem.GeodeticDatum = geodeticDatumKind;
            coordinateReferenceSystem.HeightKind = heightKind;

            return coordinateReferenceSystem;
        }

        /// <summary>
        /// Any value not listed, including values added to the enum later, maps to Local.
        /// </summary>
        private static Dom.CoordinateSystemKind ToCoordinateSystemKind(
            CoordSysKind hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordSysKind.Cartesian: { return Dom.CoordinateSystemKind.Global; }
                case CoordSysKind.Vertical: { return Dom.CoordinateSystemKind.Vertical; }
                case CoordSysKind.Grid: { return Dom.CoordinateSystemKind.Projection; }
                case CoordSysKind.Ellipsoidal: { return Dom.CoordinateSystemKind.Ellipsoid; }
                default: { return Dom.CoordinateSystemKind.Local; }
            }
        }

        /// <summary>
        /// Same mapping as the CoordSysKind overload, with lower-case member names. Unlisted values
        /// map to Local.
        /// </summary>
        private static Dom.CoordinateSystemKind ToCoordinateSystemKind(
            CoordinateKindType hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordinateKindType.cartesian: { return Dom.CoordinateSystemKind.Global; }
                case CoordinateKindType.vertical: { return Dom.CoordinateSystemKind.Vertical; }
                case CoordinateKindType.grid: { return Dom.CoordinateSystemKind.Projection; }
                case CoordinateKindType.ellipsoidal: { return Dom.CoordinateSystemKind.Ellipsoid; }
                default: { return Dom.CoordinateSystemKind.Local; }
            }
        }

        /// <summary>
        /// Only WGS84 and Local are recognised. Every other datum maps to Undefined, not to Local.
        /// </summary>
        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            if (hexagonGeodeticDatumKind == GeodeticDatumKind.WGS84) { return Dom.GeodeticDatumKind.Global; }
            if (hexagonGeodeticDatumKind == GeodeticDatumKind.Local) { return Dom.GeodeticDatumKind.Local; }
            return Dom.GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Same rule as the GeodeticDatumKind overload: anything but WGS84 or Local becomes
        /// Undefined.
        /// </summary>
        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            if (hexagonGeodeticDatumKind == GeodeticDatumKindType.WGS84) { return Dom.GeodeticDatumKind.Global; }
            if (hexagonGeodeticDatumKind == GeodeticDatumKindType.Local) { return Dom.GeodeticDatumKind.Local; }
            return Dom.GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Converts LandXML HeightKind to ASN HeightKind.
        /// </summary>
        private static Dom.HeightKind ToHeightKind(HeightKindType hexagonHeightKind)
        {
            // Both undefined and any unlisted value give OrthometricNN, so an unknown input never
            // fails here.
            switch (hexagonHeightKind)
            {
                case HeightKindType.undefined: { return Dom.HeightKind.OrthometricNN; }
                case HeightKindType.ellipsoidal: { return Dom.HeightKind.Ellipsoidal; }
                case HeightKindType.orthometric: { return Dom.HeightKind.OrthometricLocal; }
                default: { return Dom.HeightKind.OrthometricNN; }
            }
        }

        /// <summary>
        /// Converts a Hexagon point classification type to a Sprout Point Role.
        /// </summary>
        /// <remarks>
        /// Sprout has no mapping for the constraint, and rework type point roles;
        /// these can be excluded from the mapping.
        /// Also sprout  has no equivalent naming for 'measured' therefore, i have mapped it to the most logical equivalent role.
        /// Likewise with 'navigated', 'averaged', and 'estimated'.
        /// </remarks>
        private static Sprout.Dom.PointRole ToPointRole(PointClassType hexagonPointClass)
        {
            // Each listed class maps to exactly one role. Indefinite and every unlisted class give
            // UndefinedPoint.
            switch (hexagonPointClass)
            {
                case PointClassType.control: { return Sprout.Dom.PointRole.FixedPoint; }
                case PointClassType.adjusted: { return Sprout.Dom.PointRole.ReferencePoint; }
                case PointClassType.reference: { return Sprout.Dom.PointRole.AttentionPoint; }
                case PointClassType.averaged: { return Sprout.Dom.PointRole.DifferentialPoint; }
                case PointClassType.measured: { return Sprout.Dom.PointRole.ProcessedSdPoint; }
                case PointClassType.navigated: { return Sprout.Dom.PointRole.ObservedSdPoint; }
                case PointClassType.estimated: { return Sprout.Dom.PointRole.ActiveStationPoint; }
                case PointClassType.indefinite: { return Sprout.Dom.PointRole.UndefinedPoint; }
                default: { return Sprout.Dom.PointRole.UndefinedPoint; }
            }
        }
    }
}

namespace Alrinor.Sprout.Dom.Persistence
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using NLog;

    /// <summary>
    /// The projection manager class.
    /// </summary>
    public sealed class ProjectionManager : ManagerConfiguration
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Lazy&lt;T&gt; with its default mode creates the single instance once, even when several
        /// threads ask for it at the same time.
        /// </summary>
        private static readonly Lazy<ProjectionManager> InstanceField = new Lazy<ProjectionManager>(() => new ProjectionManager());
        private readonly Lazy<Dictionary<IProjection, Projection>> projections;
        /// <summary>
        /// A map of predefined projection names to projections.
        /// </summary>
        private Dictionary<string, Projection> predefinedEntities;
        private readonly Dictionary<string, PredefinedProjection> predefinedProjections;

        /// <summary>
        /// Prevents a default instance from being created of the <see cref="ProjectionManager"/> class from being created.
        /// </summary>
        private ProjectionManager()
            : base()
        {
            // Reads the predefined projections from Projections.xml as EllipsoidManager does; no
            // file, or one that can't be read (logged), gives no predefined projections.
            this.predefinedProjections = new Dictionary<string, PredefinedProjection>();
            var fileName = GetPredefinedFullFileName(Reference.PredefinedFileName);
            try
            {
                var items = fileName == null ? null : ReadAndValidate(fileName)?.Projections?.PredefinedProjection;
                this.predefinedProjections = items?.ToDictionary(p => p.NeutralName.Name) ?? this.predefinedProjections;
            }
            catch (Exception e)
            {
                Logger.Error(e, "The predefined projections file '{0}' could not be read.", fileName);
            }

            this.predefinedEntities = this.GetProjections().ToDictionary(p => p.Name);
            // This map is built on first use, so PredefinedEntities must be filled before any
            // parameter lookup. Entities added after that first lookup are never seen by it.
            this.projections = new Lazy<Dictionary<IProjection, Projection>>(this.GetUniqueProjections);
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static ProjectionManager Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Gets the source file last modified.
        /// </summary>
        public static DateTime SourceFileLastModified
        {
            // This is the write time of the predefined definitions file. File.GetLastWriteTime
            // does not throw for a missing file but returns a fixed early date.
            get { return ProjectionManager.GetPredefinedFullFileName(Reference.PredefinedFileName) is string path ? File.GetLastWriteTime(path) : DateTime.FromFileTime(0); }
        }

        /// <summary>
        /// Gets the predefined entities.
        /// </summary>
        /// <value>Predefined projections</value>
        public Dictionary<string, Projection> PredefinedEntities
        {
            get { return this.predefinedEntities; }
            set { this.predefinedEntities = value; }
        }

        /// <summary>
        /// Gets predefined projections.
        /// </summary>
        public Dictionary<string, PredefinedProjection> PredefinedProjections
        {
            get { return this.predefinedProjections; }
        }

        /// <summary>
        /// Gets a localized name from a neutral name.
        /// </summary>
        /// <param name="neutralName">Neutral name used as the lookup key to get a localized name.</param>
        /// <param name="culture">Culture in which to lookup the neutral name.</param>
        /// <returns>Localized name according to the specified culture.</returns>
        public override string GetDisplayName(string neutralName, CultureInfo culture)
        {
            if (neutralName == null)
            {
                throw new ArgumentNullException("neutralName");
            }

            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }

            // The cache is keyed by culture name, with neutral names matched case-insensitively.
            // The first answer for a name is kept, and a name that is not predefined is cached as
            // itself.
            return DisplayNames.GetOrAdd(culture.Name, (s) => new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase))
                .GetOrAdd(neutralName, n =>
                {
                    PredefinedProjection p;
                    if (this.PredefinedProjections.TryGetValue(n, out p))
                    {
                        return GetDisplayName(p, culture);
                    }

                    return n;
                });
        }

        /// <summary>
        /// Gets a localized name from a neutral name for the specified predefined projection.
        /// </summary>
        /// <param name="neutralName">Neutral name used as the lookup key to get a localized name.</param>
        /// <returns>Localized name according to the specified culture.</returns>
        public string GetDisplayName(string neutralName)
        {
            return ((ManagerConfiguration)this).GetDisplayName(neutralName, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Gets the predefined projections which can be used in session file.
        /// </summary>
        /// <returns>The predefined projections used in session file.</returns>
        public List<Projection> GetProjections()
        {
            // Each call builds new Projection objects. Their names are always the neutral names,
            // never localized ones.
            return this.PredefinedProjections.Values.Select(p => new Projection { Name = p.NeutralName.Name, ProjectionParam = GetPredefinedProjectionParameters(p) }).ToList();
        }

        /// <summary>
        /// Imports the projection to the target catalog.
        /// </summary>
        /// <param name="targetUnit">The target operation unit.</param>
        /// <param name="projection">The projection.</param>
        /// <param name="existingProjections">The projections existing in target catalog.</param>
        /// <returns>A value indicating whether the provided projection is a unique one or not.</returns>
        public bool ImportProjection(ICatalogOperationUnit targetUnit, ref Projection projection, IDictionary<string, Projection> existingProjections)
        {
            if (targetUnit == null)
            {
                throw new ArgumentNullException("targetUnit");
            }

            if (existingProjections == null)
            {
                throw new ArgumentNullException("existingProjections");
            }

            if (projection == null)
            {
                throw new ArgumentNullException("projection");
            }

            if (!projection.IsValid)
            {
                throw new ArgumentException(Reference.ProjectionIsInvalid, "projection");
            }

            Projection ep;
            // Returns true only when the projection was put into targetUnit. False means the
            // caller must use the instance now held in projection.
            if (existingProjections.TryGetValue(projection.Name, out ep))
            {
                if (projection.Equals(ep))
                {
                    // The ref argument is swapped for the catalog's own instance, so later
                    // references point at the stored object and not at the import.
                    projection = ep;
                    return false;
                }

                // same name different value, rename the projection before import it
                var existingNames = existingProjections.Values.Where(pr => !string.IsNullOrEmpty(pr?.Name))
                    .Select(pr => pr.Name).ToHashSet();
                projection.Name = NumberedNameBuilder.AppendNumberIfNameExits(projection.Name, existingNames);

                // put the renamed projection to target catalog first.
                targetUnit.Put<Projection>(projection);
                return true;
            }

            // can't find any value with the same name, check predefined entities
            if (this.PredefinedEntities.TryGetValue(projection.Name, out ep))
            {
                if (projection.Equals(ep))
                {
                    // Same name and value as a predefined projection: nothing is put and the
                    // reference is left as passed in.
                    return false;
                }

                // same name different value, rename the projection before import it
                var allNames = this.PredefinedEntities.Values.Where(pr => !string.IsNullOrEmpty(pr?.Name))
                    .Select(pr => pr.Name).ToHashSet();
                allNames.AddRange(existingProjections.Values.Where(pr => !string.IsNullOrEmpty(pr?.Name)).Select(pr => pr.Name));

                projection.Name = NumberedNameBuilder.AppendNumberIfNameExits(projection.Name, allNames);

                // put the renamed projection to target catalog first.
                targetUnit.Put<Projection>(projection);
                return true;
            }

            // can't find any value that match current value, check all unique projections
            // this is most time consuming, so put into in the end
            if (this.projections.Value.TryGetValue(projection, out ep))
            {
                // If the catalog already holds the matched projection under its predefined name,
                // that stored instance is returned, so the caller does not make a second copy.
                if (existingProjections.TryGetValue(ep.Name, out var existingProjection))
                {
                    // if value also exists in target catalog, use existing value
                    projection = existingProjection;
                    return false;
                }

                // otherwise, use the matching predefined projection
                projection = ep;
                return false;
            }

            // No match by name or parameters, so it is stored under its own name, which is free in
            // the catalog and among the predefined names.
            targetUnit.Put<Projection>(projection);
            return true;
        }

        /// <summary>
        /// Determines whether the specified neutral name is predefined.
        /// </summary>
        /// <param name="neutralName">Name of the neutral.</param>
        /// <returns>
        /// <c>true</c> if the specified neutral name is predefined; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPredefined(string neutralName)
        {
            // A null name counts as not predefined instead of throwing.
            if (neutralName == null)
            {
                return false;
            }

            return this.PredefinedProjections.ContainsKey(neutralName);
        }

        /// <summary>
        /// Determines whether the specified projection is predefined.
        /// </summary>
        /// <param name="projection">The projection.</param>
        /// <returns>
        /// <c>true</c> if the specified projection is predefined; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPredefined(IProjection projection)
        {
            // projection must not be null, because its Name is read directly.
            return this.IsPredefined(projection.Name);
        }

        /// <summary>
        /// Registers the predefined projection.
        /// </summary>
        /// <param name="operationUnitProvider">The operation unit provider.</param>
        public void RegisterPredefinedProjection(ICatalogOperationUnitProvider operationUnitProvider)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }

            using (var unit = operationUnitProvider.BeginReadWrite())
            {
                RegisterPredefinedProjection(unit);
            }
        }

        /// <summary>
        /// Registers the predefined projection
        /// </summary>
        /// <param name="operationUnit">operationUnit to be used</param>
        public void RegisterPredefinedProjection(ICatalogOperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            var projectionList = this.GetProjections();
            // With no predefined projections the catalog is not read.
            if (projectionList.Count == 0)
            {
                return;
            }

            // ToDictionary throws if the catalog holds two projections with the same name.
            // TryGetProjection instead keeps the first and logs a warning.
            var oldProjections = operationUnit.Get<Projection>().ToDictionary(pr => pr.Name);
            foreach (var ep in projectionList)
            {
                // needs to upgrade the parameter of a projection to current version
                if (oldProjections.TryGetValue(ep.Name, out var oldProjection))
                {
                    // But check whether it is effective to update.
                    if (ep.Equals(oldProjection))
                    {
                        continue;
                    }

                    Logger.Warn(Reference.PredefinedProjectionNotFound, oldProjection.Name);

                    // The stored object is changed in place and updated, not replaced, so whatever
                    // it is tied to in the catalog stays intact.
                    oldProjection.Name = ep.Name;
                    oldProjection.ProjectionParam = ep.ProjectionParam;
                    operationUnit.Update(oldProjection);
                    continue;
                }

                // Predefined projections missing from the catalog are added under their neutral
                // name.
                operationUnit.Put(ep);
            }
        }

        /// <summary>
        /// Attempts to get the ellipsoid named by the predefined customized projection of the specified kind.
        /// </summary>
        /// <param name="customizedProjectionKind">The customized projection kind.</param>
        /// <param name="ellipsoids">Predefined, customized and decorated ellipsoids.</param>
        /// <param name="ellipsoid">The ellipsoid.</param>
        /// <returns>True if an ellipsoid can be extracted from a predefined Customized projection; false otherwise.</returns>
        public bool TryGetEllipsoid(CustomizedProjectionKind customizedProjectionKind, IEnumerable<IEllipsoid> ellipsoids, out IEllipsoid ellipsoid)
        {
            ellipsoid = null;

            // If no predefined Customized projections exist
            // Or we don't actually have a Customized Kind projection
            // Then we cannot extract the ellipsoid for this kind
            if (customizedProjectionKind == CustomizedProjectionKind.Undefined)
            {
                return false;
            }

            // A null ellipsoid list gives false rather than an exception, and the out value stays
            // null.
            if (ellipsoids == null)
            {
                return false;
            }

            // Only predefined entries whose item is a CustomizedProjection take part. For a given
            // kind the first one found wins.
            var customizedProjections = this.PredefinedProjections.Values
                .Where((p) => p.Item is CustomizedProjection)
                .Select((p) => p.Item).Cast<CustomizedProjection>().ToList();

            if (customizedProjections.Count == 0)
            {
                return false;
            }

            var customizedProjection = customizedProjections.FirstOrDefault(p => p.Kind == customizedProjectionKind);
            var predefinedEllipsoidName = customizedProjection?.EllipsoidName;

            if (string.IsNullOrEmpty(predefinedEllipsoidName))
            {
                return false;
            }

            // Ellipsoid names are compared ordinally and with case, so a name differing only in
            // case is not found.
            ellipsoid = ellipsoids.FirstOrDefault(e => string.Equals(predefinedEllipsoidName, e.Name));

            return ellipsoid != null;
        }

        /// <summary>
        /// Try to get a projection by name.
        /// </summary>
        /// <param name="operationUnitProvider">Source operation unit provider</param>
        /// <param name="projection">a reference of projection instance whose name is same with a predefined projection.</param>
        /// <returns>If get projection successfully, return <code>true</code>; otherwise <code>false</code>.</returns>
        public bool TryGetProjection(ICatalogOperationUnitProvider operationUnitProvider, ref Projection projection)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }

            using (var unit = operationUnitProvider.BeginRead())
            {
                return this.TryGetProjection(unit, ref projection);
            }
        }

        /// <summary>
        /// Try to get a projection by name.
        /// </summary>
        /// <param name="operationUnit">Source operation unit</param>
        /// <param name="projection">a reference of projection instance whose name is same with a predefined projection.</param>
        /// <returns>If get projection successfully, return <code>true</code>; otherwise <code>false</code>.</returns>
        public bool TryGetProjection(ICatalogOperationUnit operationUnit, ref Projection projection)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            if (projection == null)
            {
                throw new ArgumentNullException("projection");
            }

            if (!projection.IsValid)
            {
                throw new ArgumentException(Reference.ProjectionIsInvalid, "projection");
            }

            var nameMap = new Dictionary<string, Projection>();

            // try to get projection from source catalog.
            foreach (var p in operationUnit.Get<Projection>())
            {
                // On duplicate names the first projection read wins, and later ones are only
                // logged.
                if (!nameMap.TryAdd(p.Name, p))
                {
                    Logger.Warn(string.Format(CultureInfo.InvariantCulture, Reference.ProjectionNameIsDuplicated, p.Name));
                }
            }

            Projection ep;
            if (nameMap.TryGetValue(projection.Name, out ep))
            {
                // The static Equals is used here, which also covers null.
                if (Equals(projection, ep))
                {
                    // Returns true with the catalog instance, so the caller reuses it.
                    projection = ep;
                    return true;
                }

                // same name different value, rename the projection
                var existingNames = nameMap.Values.Where(pr => !string.IsNullOrEmpty(pr?.Name))
                    .Select(pr => pr.Name).ToHashSet();
                // The projection is renamed here but not stored, and false tells the caller to
                // store it under the new name.
                projection.Name = NumberedNameBuilder.AppendNumberIfNameExits(projection.Name, existingNames);
                return false;
            }

            // try to find predefined projection with same name
            if (this.PredefinedEntities.TryGetValue(projection.Name, out ep))
            {
                if (Equals(projection, ep))
                {
                    // Same name and value as a predefined projection that is not in the source
                    // catalog: false, with the name left unchanged.
                    return false;
                }

                var allNames = this.PredefinedEntities.Values.Where(pr => !string.IsNullOrEmpty(pr?.Name))
                    .Select(pr => pr.Name).ToHashSet();
                // Both name sets are merged so the new name clashes with neither a predefined name
                // nor a source-catalog name.
                allNames.AddRange(nameMap.Values.Where(pr => !string.IsNullOrEmpty(pr?.Name)).Select(pr => pr.Name));

                projection.Name = NumberedNameBuilder.AppendNumberIfNameExits(projection.Name, allNames);
                return false;
            }

            // try to match the projection parameters
            if (this.projections.Value.TryGetValue(projection, out ep))
            {
                // A parameter match already in the source catalog is preferred over the predefined
                // instance.
                if (nameMap.TryGetValue(ep.Name, out var epo))
                {
                    projection = epo;
                    return true;
                }

                projection = ep;
                return true;
            }

            // No name or parameter match: the projection is left unchanged.
            return false;
        }

        /// <summary>
        /// Tries to get projection parameter
        /// </summary>
        /// <param name="predefinedProjectionParameters">The predefined projection parameters.</param>
        /// <returns>
        /// Projection parameter
        /// </returns>
        internal static IProjectionParam GetProjectionParameters(object predefinedProjectionParameters)
        {
            if (predefinedProjectionParameters == null)
            {
                throw new ArgumentNullException("predefinedProjectionParameters");
            }

            // Each stored definition type maps to one parameter type. Angles are stored in degrees
            // and turned into typed longitude, latitude or raw angles.
            if (predefinedProjectionParameters is CustomizedProjection customizedProjectionClass)
            {
                Customized pp = new Customized();
                pp.ProjectionKind = customizedProjectionClass.Kind;
                return pp;
            }

            if (predefinedProjectionParameters is MercatorProjection mercatorProjection)
            {
                var pp = new Mercator();
                pp.FalseE = mercatorProjection.FalseE;
                pp.FalseN = mercatorProjection.FalseN;
                pp.Lambda0 = mercatorProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);

                return pp;
            }

            if (predefinedProjectionParameters is DoubleStereographicProjection doubleStereographicProjection)
            {
                var pp = new DoubleStereographic();
                pp.FalseE = doubleStereographicProjection.FalseE;
                pp.FalseN = doubleStereographicProjection.FalseN;
                pp.Lambda0 = doubleStereographicProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = doubleStereographicProjection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Scale = doubleStereographicProjection.Scale;
                return pp;
            }

            if (predefinedProjectionParameters is ObliqueMercatorProjection obliqueMercatorProjection)
            {
                var pp = new ObliqueMercator();
                pp.FalseE = obliqueMercatorProjection.FalseE;
                pp.FalseN = obliqueMercatorProjection.FalseN;
                pp.Lambda0 = obliqueMercatorProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = obliqueMercatorProjection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Angle = obliqueMercatorProjection.Angle.ToRawAngle(AngularUnit.DecimalDegrees);
                pp.AngleKind = obliqueMercatorProjection.AngleKind;
                pp.Scale = obliqueMercatorProjection.Scale;
                return pp;
            }

            if (predefinedProjectionParameters is PolarStereographicProjection polarStereographicProjection)
            {
                var pp = new PolarStereographic();
                pp.FalseE = polarStereographicProjection.FalseE;
                pp.FalseN = polarStereographicProjection.FalseN;
                pp.Lambda0 = polarStereographicProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = polarStereographicProjection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Scale = polarStereographicProjection.Scale;

                return pp;
            }

            if (predefinedProjectionParameters is LambertProjection lambertProjection)
            {
                var pp = new Lambert();
                pp.FalseE = lambertProjection.FalseE;
                pp.FalseN = lambertProjection.FalseN;
                pp.Lambda0 = lambertProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = lambertProjection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Phi = lambertProjection.Phi.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Scale = lambertProjection.Scale;

                return pp;
            }

            if (predefinedProjectionParameters is Lambert2Projection lambert2Projection)
            {
                var pp = new Lambert2();
                pp.FalseE = lambert2Projection.FalseE;
                pp.FalseN = lambert2Projection.FalseN;
                pp.Lambda0 = lambert2Projection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = lambert2Projection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Phi1 = lambert2Projection.Phi1.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Phi2 = lambert2Projection.Phi2.ToLatitude(AngularUnit.DecimalDegrees);

                return pp;
            }

            if (predefinedProjectionParameters is RectifiedSkewedOrthometricProjection rectifiedSkewedOrthometricProjection)
            {
                var pp = new RectifiedSkewedOrthometric();
                pp.FalseE = rectifiedSkewedOrthometricProjection.FalseE;
                pp.FalseN = rectifiedSkewedOrthometricProjection.FalseN;
                pp.Lambda0 = rectifiedSkewedOrthometricProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = rectifiedSkewedOrthometricProjection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Scale = rectifiedSkewedOrthometricProjection.Scale;
                pp.Angle = rectifiedSkewedOrthometricProjection.Angle.ToRawAngle(AngularUnit.DecimalDegrees);
                pp.AngleKind = rectifiedSkewedOrthometricProjection.AngleKind;
                pp.Rectify = rectifiedSkewedOrthometricProjection.Rectify;
                return pp;
            }

            if (predefinedProjectionParameters is TransverseMercatorProjection transverseMercatorProjection)
            {
                var pp = new TransverseMercator();
                pp.FalseE = transverseMercatorProjection.FalseE;
                pp.FalseN = transverseMercatorProjection.FalseN;
                pp.Lambda0 = transverseMercatorProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = transverseMercatorProjection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Scale = transverseMercatorProjection.Scale;
                // The zone width goes through the longitude conversion like Lambda0, so it is also
                // read in degrees.
                pp.ZoneWidth = transverseMercatorProjection.ZoneWidth.ToLongitude(AngularUnit.DecimalDegrees);

                return pp;
            }

            if (predefinedProjectionParameters is TransverseMercatorSRSProjection transverseMercatorSRSProjection)
            {
                var pp = new TransverseMercatorSRS();
                pp.FalseE = transverseMercatorSRSProjection.FalseE;
                pp.FalseN = transverseMercatorSRSProjection.FalseN;
                pp.Lambda0 = transverseMercatorSRSProjection.Lambda0.ToLongitude(AngularUnit.DecimalDegrees);
                pp.Phi0 = transverseMercatorSRSProjection.Phi0.ToLatitude(AngularUnit.DecimalDegrees);
                pp.Scale = transverseMercatorSRSProjection.Scale;
                pp.ZoneWidth = transverseMercatorSRSProjection.ZoneWidth.ToLongitude(AngularUnit.DecimalDegrees);
                // The extra 2D Helmert step takes its shift from ShiftX/ShiftY and rotates by
                // Rotation (degrees) about RotationX/RotationY, with ScaleFactor as its scale.
                var t = new Helmert2D();
                t.Shift = new Vector2D(transverseMercatorSRSProjection.ShiftX, transverseMercatorSRSProjection.ShiftY);
                t.Rotation = transverseMercatorSRSProjection.Rotation.ToRawAngle(AngularUnit.DecimalDegrees);
                t.Scale = transverseMercatorSRSProjection.ScaleFactor;
                t.RotationOrigin = new Vector2D(transverseMercatorSRSProjection.RotationX, transverseMercatorSRSProjection.RotationY);
                pp.ShiftRotateScale = t;
                return pp;
            }

            if (predefinedProjectionParameters is UtmProjection utmProjection)
            {
                var pp = new Utm();
                // UTM takes only hemisphere and zone number. Its other values come from the Utm
                // type itself.
                pp.Hemisphere = utmProjection.Hemisphere;
                pp.ZoneNumber = utmProjection.ZoneNumber;
                return pp;
            }

            // An unknown definition type gives null, and GetProjections then builds a projection
            // with null parameters.
            return null;
        }

        /// <summary>
        /// Gets the display name of a predefined projection.
        /// </summary>
        /// <param name="predefinedProjection">The predefined projection.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>the localized name of a predefined projection.</returns>
        private static string GetDisplayName(object predefinedProjection, object culture)
        {
            // Falls back through parent cultures, for example "de-CH", then "de", then invariant.
            // The invariant culture's parent is itself, so the loop ends there.
            if (culture.Equals(CultureInfo.InvariantCulture))
            {
                // The invariant culture always maps to the neutral name, without looking at
                // AllNames.
                return ((PredefinedProjection)predefinedProjection).NeutralName.Name;
            }

            while (!Equals(culture, CultureInfo.InvariantCulture))
            {
                ProjectionName projectionName = ((PredefinedProjection)predefinedProjection).AllNames.FirstOrDefault(n => string.Equals(n.Culture, ((CultureInfo)culture).Name, StringComparison.InvariantCultureIgnoreCase));
                if (projectionName != null)
                {
                    return projectionName.Name;
                }

                culture = ((CultureInfo)culture).Parent;
            }

            // No localized name on the culture chain, so the neutral name is used.
            return ((PredefinedProjection)predefinedProjection).NeutralName.Name;
        }

        /// <summary>
        /// Gets the projection parameters of a predefined projection.
        /// </summary>
        /// <param name="predefinedProjection">The predefined projection.</param>
        /// <returns>the instance corresponding to the type.</returns>
        private static IProjectionParam GetPredefinedProjectionParameters(object predefinedProjection)
        {
            if (predefinedProjection == null)
            {
                throw new ArgumentNullException("predefinedProjection");
            }

            return GetProjectionParameters(((PredefinedProjection)predefinedProjection).Item);
        }

        /// <summary>
        /// Reads the and validate.
        /// </summary>
        /// <param name="inputFileName">Name of the input file.</param>
        /// <returns>A Projection Structure</returns>
        /// <exception cref="System.InvalidOperationException">Failed to read Projection schema</exception>
        /// <exception cref="System.Exception"> a validation exception</exception>
        private static CoordinateSystemXml ReadAndValidate(object inputFileName)
        {
            var e = new ReadAndValidateErrorContext();
            XmlSchema schema = null;
            var schemas = new XmlSchemaSet();
            using (var s = typeof(ProjectionManager).Assembly.GetManifestResourceStream("Projection.xsd"))
            {
                if (s == null)
                {
                    throw new InvalidOperationException("Failed to read Projection schema");
                }

                // The empty handler means problems found while reading the schema raise no event.
                schema = XmlSchema.Read(s, (sender, e2) => { });
            }

            schemas.Add(schema);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas = schemas;
            settings.ValidationType = ValidationType.Schema;
            // Warnings are reported to the handler, but only errors are recorded.
            settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints;
            settings.ValidationEventHandler += (s, args) =>
            {
                // Only the first error is kept. Deserialization still reads the whole file, and
                // later errors are dropped.
                if (args.Severity == XmlSeverityType.Error && e.firstValidationException == null)
                {
                    e.firstValidationException = args.Exception;
                }

                return;
            };

            CoordinateSystemXml result;
            // The path is passed as object and cast to string, so any other type throws
            // InvalidCastException.
            using (var fileStream = File.OpenRead((string)inputFileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CoordinateSystemXml));

                // the order of the ValidationEvent and the parse Read here is not really determinant.
                // The ValidationEvent can be raised by the parse itself. Since the events are buferized,
                // the order of their apparition is not truely important. The parsing order cannot be kept
                // However, the presence of events (in this case) sure implies that the schema validation is wrong.
                result = (CoordinateSystemXml)serializer.Deserialize(XmlReader.Create(fileStream, settings));

                // The first validation error is thrown only after parsing ends, so a file that
                // fails validation never gives a result, even if it deserialized.
                if (e.firstValidationException != null)
                {
                    throw e.firstValidationException;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the unique projections.
        /// </summary>
        /// <returns>The unique projections.</returns>
        private Dictionary<IProjection, Projection> GetUniqueProjections()
        {
            // Keys are compared by projection parameters only, so the lookup finds a predefined
            // projection whatever name the caller used. ToDictionary throws ArgumentException if
            // two predefined entities have equal parameters.
            return this.PredefinedEntities.Values.ToDictionary(p => (IProjection)p, ProjectionParamComparer.Instance);
        }

        /// <summary>
        /// The error context of reading and validating
        /// </summary>
        private sealed class ReadAndValidateErrorContext
        {
            /// <summary>
            /// record the exception of first validation error, if existed.
            /// </summary>
            public Exception firstValidationException;
        }
    }
}

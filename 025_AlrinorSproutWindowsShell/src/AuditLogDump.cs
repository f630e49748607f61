/*
 * Writes audit log entries as UTF-8 text, one line or small block per entry, with entries sorted
 * oldest first when the instance is built. The two factory methods read the entries inside a
 * catalog unit and pass them to a constructor. Dump then sends each entry down one of three paths:
 * archive entries (export, report, other file actions), operation entries (rebuilt into an
 * Operation and walked by DumpOperation), or a generic fallback line. DumpOperation recurses into
 * composite operations and hands property changes to DumpStatic, DumpOperationSetting or
 * DumpTypeSettings, which print nested deep-equality differences. The optional representation
 * provider turns domain objects into labels, and projectPerspective, set only by
 * CreateFromPerspective, supplies the project header and the query cache used for
 * shift/rotate/scale operations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Windows.Shell
{
    /// <summary>
    /// Dumps audit log entries for debugging purposes.
    /// </summary>
    internal sealed class AuditLogDump
    {
        #region Fields
        /// <summary>
        /// Cache of compiled field getters, keyed first by runtime type and then by the name passed
        /// to DynamicGet. It is static, so every instance shares it, and it only grows as new
        /// type/name pairs are requested.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, Func<object, object>>> Getters =
            new Dictionary<Type, Dictionary<string, Func<object, object>>>();

        /// <summary>
        /// Stays null unless the instance came from CreateFromPerspective with a
        /// ProjectPerspective. Dump prints the PROJECT header only when it is set, and the
        /// shift/rotate/scale branch of DumpOperation reads its QueryCache.
        /// </summary>
        private ProjectPerspective projectPerspective;
        /// <summary>
        /// Sorted by Created at construction. The same list is returned by AuditLogEntries, so
        /// changes made through that property change what Dump writes.
        /// </summary>
        private readonly List<AuditLogEntry> entries;
        /// <summary>
        /// May be null. GetDebugValue checks for null and falls back to ToString, but the export
        /// line and DumpIdentifyables call it without a check.
        /// </summary>
        private readonly EntityRepresentationProvider representationProvider;
        #endregion
        #region Initialize
        /// <summary>
        /// Creates a new instance that takes the given log entries.
        /// </summary>
        /// <param name="auditLogEntries">The log entries to dump.</param>
        public AuditLogDump(IEnumerable<AuditLogEntry> auditLogEntries)
        {
            if (auditLogEntries == null) throw new ArgumentNullException(nameof(auditLogEntries));
            // OrderBy is a stable sort, so entries with equal Created keep their input order.
            // ToList enumerates the source exactly once, and later changes to the source are not
            // seen.
            this.entries = auditLogEntries.OrderBy(e => e.Created).ToList();
        }

        /// <summary>
        /// Creates a new instance that takes the given log entries.
        /// </summary>
        /// <param name="auditLogEntries">The log entries to dump.</param>
        /// <param name="representationProvider">An optional <see cref="EntityRepresentationProvider"/> that
        /// may be used to resolve entity references.</param>
        public AuditLogDump(
            IEnumerable<AuditLogEntry> auditLogEntries,
            EntityRepresentationProvider representationProvider
        )
        {
            if (auditLogEntries == null) throw new ArgumentNullException(nameof(auditLogEntries));
            this.entries = auditLogEntries.OrderBy(e => e.Created).ToList();
            // No null check here; a null provider is allowed and only disables label lookup in
            // GetDebugValue.
            this.representationProvider = representationProvider;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the <see cref="AuditLogEntry"/>s to dump.
        /// </summary>
        public List<AuditLogEntry> AuditLogEntries => this.entries;

        /// <summary>
        /// An optional <see cref="EntityRepresentationProvider"/> that may be used to resolve
        /// entity references.
        /// </summary>
        public EntityRepresentationProvider EntityRepresentationProvider => this.representationProvider;
        #endregion
        #region Create APIs
        /// <summary>
        /// Creates an <see cref="AuditLogDump"/> from all the audit log entries present in the given
        /// catalog.
        /// </summary>
        /// <param name="catalog">The catalog to load the audit log entries from.</param>
        /// <returns>The created <see cref="AuditLogDump"/> containing all the audit log entries of the
        /// catalog.</returns>
        public static AuditLogDump CreateFromCatalog(IPersistenceCatalog catalog)
        {
            if (catalog == null) throw new ArgumentNullException("catalog");
            // The unit is disposed as soon as the method returns. This works because the
            // constructor has already copied the entries into a list by then.
            using (var opUnit = catalog.BeginReadWrite())
            {
                return new AuditLogDump(opUnit.Get<AuditLogEntry>());
            }
        }
        /// <summary>
        /// Creates an <see cref="AuditLogDump"/> from all the audit log entries present in the given
        /// <see cref="IPerspective"/>.
        /// </summary>
        /// <param name="perspective">The <see cref="IPerspective"/> to create the <see cref="AuditLogDump"/>
        /// from.</param>
        /// <returns>The created <see cref="AuditLogDump"/> containing all the audit log entries of the
        /// <see cref="IPerspective"/>.</returns>
        public static AuditLogDump CreateFromPerspective(IPerspective perspective)
        {
            if (perspective == null) throw new ArgumentNullException(nameof(perspective));
            using (var opUnit = perspective.Catalog.BeginReadWrite())
            {
                // projectPerspective has no constructor parameter, so it is set through the object
                // initializer. The 'as' cast leaves it null for any other IPerspective, which
                // suppresses the PROJECT header.
                return new AuditLogDump(
                    opUnit.Get<AuditLogEntry>(), perspective.RepresentationProvider)
                {
                    projectPerspective = perspective as ProjectPerspective
                };
            }
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Dumps the audit log entries in this instance in a human readable manner to the
        /// given target stream.
        /// </summary>
        /// <param name="target">The <see cref="Stream"/> to dump to.</param>
        public void Dump(Stream target)
        {
            if (target == null) throw new ArgumentNullException("target");

            // Disposing this writer also closes the target stream, so the caller cannot write to
            // it after Dump. Encoding.UTF8 makes the writer emit a byte order mark first.
            using (var writer = new StreamWriter(target, Encoding.UTF8))
            {
                if (projectPerspective != null)
                {
                    // Header written once before any entry, from the project's metadata name,
                    // creation time and application version.
                    writer.WriteLine("PROJECT: {0} (Created: {1}, Version: {2})", projectPerspective
                        .ProjectMetadata.Name, projectPerspective.ProjectMetadata.Created,
                        projectPerspective.ProjectMetadata.ApplicationVersion);
                }
                foreach (var auditLogEntry in AuditLogEntries)
                {
                    // Archive entries are tested first and end with continue, so they never reach
                    // the operation or fallback paths.
                    var archiveAuditLogEntry = auditLogEntry as ArchiveAuditLogEntry;
                    if (archiveAuditLogEntry != null)
                    {
                        // The kind string picks how the entry's payload is rebuilt. Only "Export"
                        // and "Report" are parsed; any other kind gets a one-line FILE summary.
                        switch (auditLogEntry.AuditLogEntryKind)
                        {
                            case "Export":
                                var exportResult = ExportResult.FromAuditLogEntry(auditLogEntry);
                                // Path and FileName are joined with the platform separator. For
                                // example, "out" and "a.csv" give "out\a.csv" on Windows.
                                writer.WriteLine("{0} | EXPORT: {1}, Path: {2}",
                                    auditLogEntry.Created,
                                    EntityRepresentationProvider.GetDataFormatLabel(exportResult.DataFormat),
                                    System.IO.Path.Combine(exportResult.Path, exportResult.FileName));
                                // A failed export gets a second, indented line carrying the
                                // exception's text.
                                if (exportResult.Exception != null)
                                {
                                    writer.Write("  ");
                                    writer.WriteLine("FAILED: {0}", exportResult.Exception);
                                }
                                break;
                            case "Report":
                                var reportResult = ReportResult.FromAuditLogEntry(auditLogEntry);
                                writer.WriteLine("{0} | REPORT: {1}, Path: {2}",
                                    auditLogEntry.Created,
                                    reportResult.Template,
                                    System.IO.Path.Combine(reportResult.Path, reportResult.FileName));
                                break;
                            default:
                                writer.WriteLine($"{archiveAuditLogEntry.Created} | FILE: {archiveAuditLogEntry.GetType().Name}, {auditLogEntry.AuditLogEntryKind}");
                                break;
                        }
                        continue;
                    }

                    var operationsAuditLogEntry = auditLogEntry as OperationAuditLogEntry;
                    if (operationsAuditLogEntry != null)
                    {
                        // Any exception from rebuilding or dumping the operation is swallowed, and
                        // only the entry's timestamp is written. Lines that DumpOperation had
                        // already written before the failure stay in the output, ahead of that
                        // timestamp.
                        try
                        {
                            var operation = Operation.FromAuditLogEntry(operationsAuditLogEntry);
                            DumpOperation(writer, String.Empty, operationsAuditLogEntry, operation);
                        }
                        catch
                        {
                            writer.WriteLine($"{auditLogEntry.Created}");
                        }
                        continue;
                    }
                    // Fallback for entries that are neither archive nor operation entries:
                    // timestamp, runtime type name and kind.
                    writer.WriteLine($"{auditLogEntry.Created} | {auditLogEntry.GetType().Name} {auditLogEntry.AuditLogEntryKind}");
                }
            }
        }
        /// <summary>
        /// Dumps the audit log entries in this instance in a human readable manner to the
        /// given file.
        /// </summary>
        /// <param name="fileName">The name of the file to dump to.</param>
        public void DumpToFile(string fileName)
        {
            // An empty string is rejected here as well, with ArgumentNullException rather than
            // ArgumentException.
            if (String.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");

            // FileMode.Create truncates an existing file or creates a new one, so each call
            // replaces the previous dump.
            using (var fs = (FileStream)File.Open(fileName, FileMode.Create))
            {
                Dump(fs);
            }
        }
        #endregion
        #region Dump Helpers
        /// <summary>
        /// Reads a non-public instance field whose DataMember name equals propertyName, ignoring
        /// case. The getter is built once by DelegateFactory and then reused from Getters. The
        /// Single calls require that every non-public instance field of the type has exactly one
        /// DataMemberAttribute and that exactly one of them matches; otherwise
        /// InvalidOperationException is thrown and nothing is cached.
        /// </summary>
        private static object DynamicGet(object obj, string propertyName)
        {
            Dictionary<string, Func<object, object>> objectGetters;
            var objectType = obj.GetType();
            // The first request for a type creates its empty inner map, so later names for the
            // same type share it.
            if (!Getters.TryGetValue(objectType, out objectGetters))
            {
                objectGetters = new Dictionary<string, Func<object, object>>();
                Getters[objectType] = objectGetters;
            }

            Func<object, object> getter;
            if (!objectGetters.TryGetValue(propertyName, out getter))
            {
                getter = DelegateFactory.CreateGetter(objectType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Single(s =>
                {
                    var dataMemberAttribute =
                        s.GetCustomAttributes(typeof(DataMemberAttribute), true).Single() as
                            DataMemberAttribute;
                    return dataMemberAttribute != null &&
                           StringComparer.OrdinalIgnoreCase.Equals(
                               dataMemberAttribute.Name,
                               propertyName
                           );
                }));
                objectGetters[propertyName] = getter;
            }
            return getter(obj);
        }

        /// <summary>
        /// Renders generic types with their arguments, recursively. Name keeps the arity suffix, so
        /// Dictionary&lt;string, List&lt;int&gt;&gt; becomes "Dictionary`2&lt;String,
        /// List`1&lt;Int32&gt;&gt;". Non-generic types return Name unchanged.
        /// </summary>
        private static string GetTypeName(Type t)
        {
            if (t.IsGenericType)
            {
                var typeName = new StringBuilder();
                typeName.Append(t.Name);
                typeName.Append("<");
                typeName.Append(GetTypeName(t.GenericTypeArguments[0]));
                // The first argument is written before the loop, so the loop starts at index 1 and
                // puts ", " before each later argument. It closes the bracket when it runs past
                // the last one.
                int i = 1;
                while (true)
                {
                    if (i >= t.GenericTypeArguments.Length)
                    {
                        typeName.Append(">");
                        break;
                    }
                    typeName.Append(", ");
                    typeName.Append(GetTypeName(t.GenericTypeArguments[i]));
                    i++;
                }
                return typeName.ToString();
            }
            return t.Name;
        }
        /// <summary>
        /// Uses the runtime type of the value, not the declared property type, and prints "null"
        /// for a missing value.
        /// </summary>
        private static string GetTypeName(object o)
        {
            if (o == null)
            {
                return "null";
            }
            return GetTypeName(o.GetType());
        }
        /// <summary>
        /// Prints each modified property at the given indentation, in one of three forms. A
        /// property whose old and new values are both metadata providers is expanded through a deep
        /// comparison. A property whose values are both sequences of metadata providers is compared
        /// item by item. Anything else gets a single Old/New line. visited is shared by the whole
        /// recursion, so an object already expanded is not expanded again, which also stops cycles
        /// from recursing forever.
        /// </summary>
        private void DumpStatic(System.IO.StreamWriter Dump, string indentation,
                                List<ModifiedProperty> difference,
                                IdentitySet<IMetadataProvider> visited)
        {
            foreach (var dif in difference)
            {
                var newMetadataProvider = dif.NewValue as IMetadataProvider;
                var oldMetadataProvider = dif.OldValue as IMetadataProvider;
                // If either object is already in visited, control drops to the else branch, which
                // prints the property without expanding it again unless its values are also
                // sequences.
                if (oldMetadataProvider != null && newMetadataProvider != null &&
                    !visited.Contains(newMetadataProvider) && !visited.Contains(oldMetadataProvider))
                {
                    visited.Add(oldMetadataProvider);
                    visited.Add(newMetadataProvider);

                    Dump.Write(indentation);
                    Dump.WriteLine("PROPERTY: {0}, Type: {1}, Old: {2} New: {3}",
                        dif.Property.Name, GetTypeName(dif.Property.PropertyType),
                        GetDebugValue(dif.OldValue), GetDebugValue(dif.NewValue));
                    List<TreeNode<DomainObjectDifference>> recursiveDifference;
                    // The predicate accepts every property, so the comparison covers all of them.
                    // The resulting tree nodes are flattened to their ModifiedProperty values and
                    // passed to the next, deeper level.
                    DomainObject.AreDomainObjectsDeepEqual(oldMetadataProvider, newMetadataProvider, b => true,
                        out recursiveDifference);
                    DumpStatic(Dump, indentation + @"  ",
                        recursiveDifference.Select(d => d.Value.ModifiedProperty).ToList(), visited);
                }
                else
                {
                    var newMetadataProviders = dif.NewValue as IEnumerable<IMetadataProvider>;
                    var oldMetadataProviders = dif.OldValue as IEnumerable<IMetadataProvider>;
                    if (oldMetadataProviders != null && newMetadataProviders != null)
                    {
                        var newItems = newMetadataProviders.ToList();
                        var oldItems = oldMetadataProviders.ToList();
                        // The count mismatch line is extra information. The index-by-index walk
                        // below runs whether or not the counts differ.
                        if (oldItems.Count != newItems.Count)
                        {
                            Dump.Write(indentation);
                            Dump.WriteLine("Property {0}, Type {1}, OldCount {2}, NewCouint {3}",
                                dif.Property.Name, GetTypeName(dif.Property.PropertyType), oldItems.Count, newItems.Count);
                        }

                        // Walks both lists in lockstep. For example, with 3 old and 5 new items,
                        // indexes 0 to 2 are compared, 3 and 4 are reported as Added, and at index
                        // 5 both MoveNext calls return false and the loop breaks.
                        var left = oldItems.GetEnumerator();
                        var right = newItems.GetEnumerator();
                        int index = 0;
                        while (true)
                        {
                            var hasLeft = left.MoveNext();
                            var hasRight = right.MoveNext();

                            if (hasLeft && hasRight)
                            {
                                List<TreeNode<DomainObjectDifference>> leftRightDifference;
                                DomainObject.AreDomainObjectsDeepEqual(
                                    left.Current, right.Current, b2 => true, out leftRightDifference);
                                // Equal pairs print nothing, so only changed positions appear.
                                if (leftRightDifference.Count > 0)
                                {
                                    // A changed pair is expanded only the first time it is
                                    // reached. If either side is already in visited, only its
                                    // index line is printed.
                                    if (!visited.Contains(left.Current) && !visited.Contains(right.Current))
                                    {
                                        visited.Add(left.Current);
                                        visited.Add(right.Current);

                                        Dump.Write(indentation);
                                        Dump.WriteLine("Property {0}, Type {1}, Index {2}",
                                            dif.Property.Name, GetTypeName(dif.Property.PropertyType), index);
                                        DumpStatic(Dump, indentation + @"  ",
                                            leftRightDifference.Select(
                                                d => d.Value.ModifiedProperty).ToList(), visited);
                                    }
                                    else
                                    {
                                        Dump.Write(indentation);
                                        Dump.WriteLine("Property {0}, Type {1}, Index {2}",
                                            dif.Property.Name, GetTypeName(dif.Property.PropertyType), index);
                                    }
                                }
                            }
                            else if (hasRight)
                            {
                                Dump.Write(indentation);
                                Dump.WriteLine("Property {0}, Type {1}, Index {2}, Added {3}",
                                    dif.Property.Name, GetTypeName(dif.Property.PropertyType),
                                    index, GetDebugValue(right.Current));
                            }
                            else if (hasLeft)
                            {
                                Dump.Write(indentation);
                                Dump.WriteLine("Property {0}, Type {1}, Index {2}, Missing {3}",
                                    dif.Property.Name, GetTypeName(dif.Property.PropertyType),
                                    index, GetDebugValue(left.Current));
                            }
                            else
                            {
                                break;
                            }
                            ++index;
                        }
                    }
                    else
                    {
                        Dump.Write(indentation);
                        Dump.WriteLine("PROPERTY: {0}, Type: {1}, Old: {2} New: {3}",
                            dif.Property.Name, GetTypeName(dif.Property.PropertyType), GetDebugValue(dif.OldValue),
                            GetDebugValue(dif.NewValue));
                    }
                }
            }
        }
        /// <summary>
        /// Writes one line per operation, prefixed by indentation and an UNDONE marker, then
        /// dispatches on the operation's concrete type. Children of a composite are dumped with the
        /// parent's entry, so they share its timestamp and undone flag. Operations that match none
        /// of the special types are reported through their modified properties.
        /// </summary>
        private void DumpOperation(System.IO.StreamWriter Dump, string indentation,
                                   OperationAuditLogEntry entry, Operation operation)
        {
            // Indentation and the UNDONE marker are written before any type test, so the first
            // line of every branch carries them.
            Dump.Write(indentation);
            if (entry.Undone)
            {
                Dump.Write("(UNDONE) ");
            }

            var compositeOp = operation as CompositeOperation;
            if (compositeOp != null)
            {
                // The count is of direct children only; nested composites report their own counts
                // when recursed into.
                Dump.WriteLine("{0} | COMPOSITE: #{1}", entry.Created, compositeOp.Operations.Count);
                foreach (var childOperation in compositeOp.Operations)
                {
                    DumpOperation(Dump, indentation + @"  ", entry, childOperation);
                }
                return;
            }
            if (operation is DeleteOperation deleteOp)
            {
                Dump.WriteLine("{0} | DELETE {1} {2}",
                    entry.Created, GetTypeName(deleteOp.Entity), GetDebugValue(deleteOp.Entity));
                return;
            }
            if (operation is CreateOperation createOp)
            {
                Dump.WriteLine("{0} | CREATE {1} {2}",
                    entry.Created, GetTypeName(createOp.Context.Entity), GetDebugValue(createOp.Context.Entity));
                return;
            }
            if (operation is ImportOperation importOp)
            {
                object dataSourceBytes;
                // The DataSource property holds a serialized byte array. If it is missing or
                // deserializes to null, only a bare IMPORT line is written. A value that is not a
                // byte array throws at the cast, and Dump's catch handles it.
                if (importOp.ToAuditLogEntry().Properties.TryGetValue("DataSource", out dataSourceBytes))
                {
                    var dataSource = BinaryConverter.FromByteArray<IDataSource>((byte[])dataSourceBytes);
                    if (dataSource != null)
                    {
                        Dump.WriteLine("{0} | DATASOURCE: {1}/{2}", entry.Created,
                            EntityRepresentationProvider.GetDataFormatLabel(dataSource.DataFormat),
                            dataSource.OriginalFilename);
                        return;
                    }
                }
                Dump.WriteLine("{0} | IMPORT", entry.Created);
                return;
            }
            if (operation is ShiftRotateScaleOperation srsOp)
            {
                Dump.WriteLine($@"{entry.Created} | SHIFT/ROTATE/SCALE");
                // The transformation and id lists are private fields read by DataMember name
                // through DynamicGet. The casts assume those field types.
                var transform = (HelmertXYH)DynamicGet(srsOp, "Transformation");
                Dump.WriteLine(@"  TRANSFORMATION:");
                Dump.WriteLine($@"    Rotation origin: {transform.RotationOrigin.X}, {transform.RotationOrigin.Y}");
                Dump.WriteLine($@"    Rotation: {transform.Rotation}");
                Dump.WriteLine($@"    Scale: {transform.Scale}");
                Dump.WriteLine($@"    Shift: {transform.Shift.X}, {transform.Shift.Y}");
                Dump.WriteLine($@"    Height shift: {transform.HeightShift}");

                var technicalPointIds = (IList<string>)DynamicGet(srsOp, "TechnicalPointIds");
                // Ids are turned into a set before lookup, so duplicate ids are looked up once.
                // The printed count is the number of objects FindMany returns.
                var technicalPoints = this.projectPerspective.QueryCache.TechnicalPoints.FindMany(technicalPointIds.ToHashSet());
                Dump.WriteLine($@"TECHNICAL POINTS: #{technicalPoints.Count}");
                DumpIdentifyables(technicalPoints, ref Dump);

                var ifcModelIds = (IList<string>)DynamicGet(srsOp, "IfcModelIds");
                // IfcModels and Scans are reached through a cast to the concrete QueryCache, which
                // throws InvalidCastException for any other cache implementation.
                var ifcModels = ((Alrinor.Sprout.Workspace.Cache.QueryCache)this.projectPerspective.QueryCache).IfcModels.FindMany(ifcModelIds.ToHashSet());
                Dump.WriteLine($@"IfcMODELS: #{ifcModels.Count}");
                DumpIdentifyables(ifcModels, ref Dump);

                var scanIds = (IList<string>)DynamicGet(srsOp, "ScanIds");
                var scans = ((Alrinor.Sprout.Workspace.Cache.QueryCache)this.projectPerspective.QueryCache).Scans.FindMany(scanIds.ToHashSet());
                Dump.WriteLine($@"SCANS: #{scans.Count}");
                DumpIdentifyables(scans, ref Dump);
                return;
            }

            // props is null when the operation has no Context. Operations without context or
            // without modified properties get a name-only line.
            var props = operation.Context?.ModifiedProperties.ToList();
            if (props == null || !props.Any())
            {
                Dump.WriteLine("{0} | {1}", entry.Created, operation.GetType().Name);
                return;
            }
            // A settings entity is expected to carry exactly one modified property; Single throws
            // otherwise.
            if (operation.Context.Entity is GenericSettings)
            {
                DumpOperationSetting(Dump, indentation, entry, operation, props.Single());
                return;
            }
            Dump.WriteLine("{0} | {1}: {2}, Type: {3}",
                entry.Created, operation.GetType().Name,
                GetDebugValue(operation.Context.Entity), GetTypeName(operation.Context.Entity));
            // A fresh visited set per operation, so objects expanded under one operation are
            // expanded again under the next.
            DumpStatic(Dump, indentation + @"  ", props, new IdentitySet<IMetadataProvider>());
        }
        /// <summary>
        /// Prints each item's label on its own line with a two-space indent. It calls
        /// representationProvider directly, so it needs a non-null provider.
        /// </summary>
        private void DumpIdentifyables(IEnumerable<IMetadataProvider> items, ref System.IO.StreamWriter Dump)
        {
            foreach (var item in items)
            {
                Dump.Write("  ");
                Dump.WriteLine(this.representationProvider.GetRepresentation(item).Label);
            }
        }
        /// <summary>
        /// The settings entity's Id names which settings class the stored bytes belong to. A known
        /// full type name is deserialized and diffed as that class, the Id "Layers" is compared
        /// layer by layer, and any other Id gets a one-line summary.
        /// </summary>
        private void DumpOperationSetting(System.IO.StreamWriter Dump, string indentation,
                                          OperationAuditLogEntry entry, Operation operation,
                                          ModifiedProperty property)
        {
            // string.Equals here is ordinal and case-sensitive. For example, an Id equal to
            // typeof(ProjectSettings).FullName routes to DumpTypeSettings<ProjectSettings>.
            var settingsType = ((Identifyable)operation.Context.Entity).Id;
            if (string.Equals(settingsType, typeof(ProjectSettings).FullName))
            {
                DumpTypeSettings<ProjectSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(GNSSAntennaManagerSettings).FullName))
            {
                DumpTypeSettings<GNSSAntennaManagerSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(CoordinateSystemManagerSettings).FullName))
            {
                DumpTypeSettings<CoordinateSystemManagerSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(MeshingSettings).FullName))
            {
                DumpTypeSettings<MeshingSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(UserSettings).FullName))
            {
                DumpTypeSettings<UserSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(ReportSettings).FullName))
            {
                DumpTypeSettings<ReportSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(CogoSettings).FullName))
            {
                DumpTypeSettings<CogoSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(ImagingSettings).FullName))
            {
                DumpTypeSettings<ImagingSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(ServiceSettings).FullName))
            {
                DumpTypeSettings<ServiceSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(LevelSettings).FullName))
            {
                DumpTypeSettings<LevelSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(AdjustmentSettings).FullName))
            {
                DumpTypeSettings<AdjustmentSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, typeof(TPSSettings).FullName))
            {
                DumpTypeSettings<TPSSettings>(
                    Dump, indentation,
                    entry, operation, property);
            }
            else if (string.Equals(settingsType, "Layers"))
            {
                // Iteration follows the old dictionary, so layers present only in the new one are
                // not listed. Each old key must also exist in the new dictionary, or the indexer
                // throws KeyNotFoundException.
                var oldLayers = (IDictionary<string, object>)property.OldValue;
                var newLayers = (IDictionary<string, object>)property.NewValue;
                foreach (var pair in oldLayers)
                {
                    var oldLayer = (ILayer)pair.Value;
                    var newLayer = (ILayer)newLayers[pair.Key];
                    List<TreeNode<DomainObjectDifference>> difference;
                    DomainObject.AreDomainObjectsDeepEqual((IMetadataProvider)oldLayer, (IMetadataProvider)newLayer,
                        b => true, out difference);
                    // Only layers with at least one difference are printed, each followed by its
                    // nested changes.
                    if (difference.Count > 0)
                    {
                        Dump.Write(indentation);
                        Dump.WriteLine(@"LAYER: {0}, Type: {1}, Name: {2}",
                            entry.Created, operation.GetType().Name, oldLayer.Name);
                        DumpStatic(Dump, indentation + @"  ",
                            difference.Select(d => d.Value.ModifiedProperty).ToList(),
                            new IdentitySet<IMetadataProvider>());
                    }
                }
            }
            else
            {
                Dump.Write(indentation);
                Dump.WriteLine(@"Operation {0}/{1}/{2}",
                    entry.Created, operation.GetType().Name, settingsType);
            }
        }
        /// <summary>
        /// Old and new values are dictionaries that hold the serialized settings under
        /// "ValueBytes". Both are deserialized as T and deep-compared, and the header line is
        /// written even when the comparison finds no difference.
        /// </summary>
        private void DumpTypeSettings<T>(System.IO.StreamWriter Dump, string indentation,
                                         OperationAuditLogEntry entry, Operation operation,
                                         ModifiedProperty property) where T : PersistenceSettings, new()
        {
            IDictionary<string, object> oldProps = (IDictionary<string, object>)property.OldValue;
            IDictionary<string, object> newProps = (IDictionary<string, object>)property.NewValue;
            var oldSettings = BinaryConverter.FromByteArray<T>((byte[])oldProps["ValueBytes"]);
            var newSettings = BinaryConverter.FromByteArray<T>((byte[])newProps["ValueBytes"]);
            List<TreeNode<DomainObjectDifference>> difference;
            DomainObject.AreDomainObjectsDeepEqual((IMetadataProvider)oldSettings, (IMetadataProvider)newSettings,
                b => true, out difference);
            Dump.Write(indentation);
            Dump.WriteLine("Operation {0}/{1}/{2}",
                entry.Created, operation.GetType().Name, typeof(T).Name);
            DumpStatic(Dump, indentation + @"  ",
                difference.Select(d => d.Value.ModifiedProperty).ToList(),
                new IdentitySet<IMetadataProvider>());
        }
        /// <summary>
        /// Wraps every non-null value in "$#" and "#$" markers so values stand out in the text.
        /// Enums use EnumValue's name, and metadata providers use their label when a provider is
        /// present; for example, the string "abc" becomes "$#abc#$".
        /// </summary>
        private string GetDebugValue(object o)
        {
            if (o == null) return "null";

            if (o.GetType().IsEnum)
            {
                return "$#" + new EnumValue(o).Name + "#$";
            }

            var i = o as IMetadataProvider;
            if (EntityRepresentationProvider != null && i != null)
            {
                // The provider's cache is cleared before every single lookup, so each label is
                // resolved again on every call.
                EntityRepresentationProvider.ClearCache();
                return "$#" + EntityRepresentationProvider.GetRepresentation(i).Label + "#$";
            }

            // o is known to be non-null here, so this branch always uses ToString.
            return "$#" + (o != null ? o.ToString() : null) + "#$";
        }
        #endregion
    }
}

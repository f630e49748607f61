/*
 * Describes the properties of the project metadata interface and decides whether two
 * implementations of it are equal. Two static members hold all state, and every instance shares
 * them: a lazily built dictionary that maps each property name to its metadata, and a comparer
 * compiled from property-getter expressions. Properties returns that dictionary and builds it on
 * the first read. DomType and InterfaceType give the concrete class and the interface it
 * describes. AreInterfaceEqual casts untyped arguments to the interface and passes them to
 * AreEqual, which runs the compiled comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
using Alrinor.Sprout.Utility;

using DateTime = System.DateTime;

namespace Alrinor.Sprout.Dom.Project {
    /// <summary>
    /// This the metadata for the <see cref="IProjectMetadata"/>.
    /// </summary>
    /// <remarks>
    /// The project metadata object defines project properties.
    /// </remarks>
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ProjectMetadataMetadata : MetadataObject {
        /// <summary>
        /// Created by CreateProperties the first time Properties is read, not when the type loads.
        /// Lazy&lt;T&gt;'s default mode runs the factory only once, even when several threads read
        /// it for the first time together.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        /// <summary>
        /// Compiled once in the static constructor. The type's initializer runs before any static
        /// member is used, so the comparer is always set by the time AreEqual reads it.
        /// </summary>
        private static EqualsBuilder<IProjectMetadata> EqualsBuilder;
        
        /// <summary>
        /// Runs once per application domain, before the first use of the type. Only the equality
        /// comparer is built here; the dictionary is only wrapped and waits until it is read.
        /// </summary>
        static ProjectMetadataMetadata() {
            // The method group is stored, not called, so no PropertyMetadata objects exist until
            // Properties is first read.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            // Every lambda below reuses this one parameter, so each reads a property of the same
            // argument. Getters are found by their "get_" name; if one were missing, GetMethod
            // would return null, Expression.Property would throw, and the first use of this type
            // would fail with a TypeInitializationException.
            var p = Expression.Parameter(typeof(IProjectMetadata));
            // Equality covers 19 properties: every entry in CreateProperties except PreviewImage and
            // Anchors. Two projects that differ only in thumbnail bytes or anchors therefore
            // compare equal. Adding a property to the dictionary does not add it here; it has to
            // be included explicitly.
            EqualsBuilder = new EqualsBuilder<IProjectMetadata>()
                .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_Name")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_ApplicationVersion")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_Description")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, bool>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_IsPinned")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, AxisAlignedBox>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_Bounds")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, DateTime>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_Created")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, DateTime>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_LastModified")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_ProjectOwner")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_SurveyorName")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_SurveyorNumber")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_SurveyorEmail")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_Comments")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_Tags")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_CustomerId")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_CustomerContactPerson")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_CustomerContactNumber")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_CustomerEmail")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_CustomerSkype")), p))
        .Include(Expression.Lambda<Func<IProjectMetadata, string>>(Expression.Property(p, typeof(IProjectMetadata).GetMethod("get_CustomerWebsite")), p))
        .Compile();
        }
        
        /// <summary>
        /// The keys are the interface's property names, and the values carry each property's type,
        /// measure and constraints.
        /// </summary>
        public override IDictionary<String, IPropertyMetadata> Properties {
            get {
                // The first read builds the dictionary, and every later read returns that same
                // mutable instance. A change made through one caller is therefore seen by all
                // instances and by all later readers.
                return properties.Value;
            }
        }
        
        /// <summary>
        /// The concrete class that this metadata stands for, as opposed to the interface returned
        /// by InterfaceType.
        /// </summary>
        public override Type DomType {
            get {
                // The concrete ProjectMetadata class, whereas every PropertyMetadata in the
                // dictionary is typed on the IProjectMetadata interface.
                return typeof(ProjectMetadata);
            }
        }
        
        /// <summary>
        /// The type that the property getters and the equality comparer are built against.
        /// </summary>
        public override Type InterfaceType {
            get {
                return typeof(IProjectMetadata);
            }
        }
        
        /// <summary>
        /// The typed entry point. It looks only at the properties that were included when the
        /// comparer was compiled, not at the Properties dictionary.
        /// </summary>
        public static bool AreEqual(IProjectMetadata a, IProjectMetadata b) {
            // The result comes from the comparer alone. For example, two projects that match on
            // Name, the dates, Bounds and every text field are equal here, whatever their
            // PreviewImage holds.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <summary>
        /// The untyped override used through the MetadataObject base class, where the caller does
        /// not know the static type.
        /// </summary>
        public override bool AreInterfaceEqual(Object a, Object b) {
            // The `as` cast turns any argument that is null or does not implement IProjectMetadata
            // into null. For example, passing a string and a project calls AreEqual(null,
            // project), and how a null is treated is up to the compiled comparer.
            return AreEqual(a as IProjectMetadata, b as IProjectMetadata);
        }
        
        /// <summary>
        /// Each key matches the name passed to its PropertyMetadata, and the two must stay in step.
        /// Created and LastModified are the only entries with a measure, a date-and-time format.
        /// All others pass null, and none carries checked or enforced constraints. PreviewImage and
        /// Anchors are described here but are not part of equality.
        /// </summary>
        private static Dictionary<String, IPropertyMetadata> CreateProperties() {
            // The collection initializer calls Add for each entry, so a repeated key would throw
            // ArgumentException the first time Properties is read. The default string comparer is
            // case-sensitive, so a lookup of "name" does not find "Name".
            return new Dictionary<String, IPropertyMetadata>()
                  {{"Name", new PropertyMetadata<IProjectMetadata, String>("Name", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"ApplicationVersion", new PropertyMetadata<IProjectMetadata, String>("ApplicationVersion", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"Description", new PropertyMetadata<IProjectMetadata, String>("Description", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"PreviewImage", new PropertyMetadata<IProjectMetadata, Byte[]>("PreviewImage", null, CheckedConstraints<Byte[]>.Empty, EnforcedConstraints<Byte[]>.Empty, false)},
{"IsPinned", new PropertyMetadata<IProjectMetadata, Boolean>("IsPinned", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false)},
{"Bounds", new PropertyMetadata<IProjectMetadata, AxisAlignedBox>("Bounds", null, CheckedConstraints<AxisAlignedBox>.Empty, EnforcedConstraints<AxisAlignedBox>.Empty, false)},
{"Created", new PropertyMetadata<IProjectMetadata, DateTime>("Created", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false)},
{"LastModified", new PropertyMetadata<IProjectMetadata, DateTime>("LastModified", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false)},
{"ProjectOwner", new PropertyMetadata<IProjectMetadata, String>("ProjectOwner", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"SurveyorName", new PropertyMetadata<IProjectMetadata, String>("SurveyorName", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"SurveyorNumber", new PropertyMetadata<IProjectMetadata, String>("SurveyorNumber", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"SurveyorEmail", new PropertyMetadata<IProjectMetadata, String>("SurveyorEmail", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"Comments", new PropertyMetadata<IProjectMetadata, String>("Comments", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"Tags", new PropertyMetadata<IProjectMetadata, String>("Tags", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"CustomerId", new PropertyMetadata<IProjectMetadata, String>("CustomerId", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"CustomerContactPerson", new PropertyMetadata<IProjectMetadata, String>("CustomerContactPerson", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"CustomerContactNumber", new PropertyMetadata<IProjectMetadata, String>("CustomerContactNumber", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"CustomerEmail", new PropertyMetadata<IProjectMetadata, String>("CustomerEmail", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"CustomerSkype", new PropertyMetadata<IProjectMetadata, String>("CustomerSkype", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"CustomerWebsite", new PropertyMetadata<IProjectMetadata, String>("CustomerWebsite", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)},
{"Anchors", new PropertyMetadata<IProjectMetadata, IDictionary<Double, Double>>("Anchors", null, CheckedConstraints<IDictionary<Double, Double>>.Empty, EnforcedConstraints<IDictionary<Double, Double>>.Empty, false)}};
        }
    }
} //Alrinor.Sprout.Dom.Project

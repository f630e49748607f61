/*
 * Builds the resolver for the current report XML format, where a single default namespace names
 * report items, sections, tables, styles, data sources and typed arrays. Besides the explicit
 * names, it registers every public, concrete, non-obsolete top-level type from the report and data
 * source assemblies whose namespace is on an include list. For writing, surrogates map report
 * objects to Current.* serializable classes, arrays of nine element types to ArraySerializable,
 * and Type values to Current.ClrType. Join, Filter and IsAllowed form a lazy sequence that is only
 * scanned as RegisterTypes enumerates it while the constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization
{
    partial class TypeResolvers
    {
        /// <summary>
        /// Each call builds a fresh resolver and repeats all registration, including the assembly
        /// scan.
        /// </summary>
        public static ITypeResolver Current(ITypeResolver parent)
        {
            return new CurrentTypeResolver(parent);
        }

        /// <summary>
        /// Adds no lookup logic of its own; it differs from TypeResolver only by the registrations
        /// made in its constructor and by GetNamespaces.
        /// </summary>
        class CurrentTypeResolver : TypeResolver
        {
            /// <summary>
            /// typeof(object).GetType() is the runtime's concrete Type subclass, the exact class of
            /// Type objects at run time, so a surrogate keyed on it catches Type values, which
            /// System.Type itself never is exactly.
            /// </summary>
            private static readonly Type RuntimeType = typeof(object).GetType();

            private static IEnumerable<Type> ReportTypes
            {
                get
                {
                    // Recomputed on every read; asks AssemblyHelper.GetTypes for the types of the
                    // assembly that defines Report.
                    return AssemblyHelper.GetTypes(typeof(Report).Assembly);
                }
            }

            private static IEnumerable<Type> DataSourceTypes
            {
                get
                {
                    // Likewise for the assembly that defines DataSource.
                    return AssemblyHelper.GetTypes(typeof(DataSource).Assembly);
                }
            }

            //add more if needed
            private static readonly String[] namespaceIncludeList = new String[]
            {
                "Telerik.Reporting",
                "Telerik.Reporting.Drawing",
                "Telerik.Reporting.Drawing.Shapes",
                "Telerik.Reporting.Data",
            };

            /// <summary>
            /// Advertises only the default namespace; the scanned types are registered under that
            /// same namespace, so nothing more is listed.
            /// </summary>
            public override IEnumerable<String> GetNamespaces()
            {
                // Being an iterator, this reads DefaultNamespace when the sequence is enumerated,
                // not when GetNamespaces is called.
                yield return DefaultNamespace;
            }

            public CurrentTypeResolver(ITypeResolver parentResolver)
                : base(parentResolver)
            {
                // Default XML namespace for everything registered below, including the scanned
                // types handed to RegisterTypes, and the only one GetNamespaces yields.
                const String currentNamespace = "http://schemas.vendor.example/reporting/2012/2";

                // Order in the chain: explicit names first, then the scanned types with
                // FailIfMissing false, then surrogates keyed by exact type, and last two predicate
                // surrogates for anything assignable to Report or ReportBook, which cover
                // subclasses lacking an exact entry. Report, UserReport and Report subclasses use
                // ReportSurrogate, ObjectDataSource, OpenAccessDataSource, Chart and
                // ToggleVisibilityAction have dedicated surrogates, the nine array types use
                // ArraySerializationSurrogate matching their ArrayOf names, and the rest use
                // ObjectSurrogate. The Type surrogate is registered as one ClrTypeSurrogate
                // instance rather than through a factory.
                base.RegisterDefaultNamespace(currentNamespace)
                    .RegisterType<Current.Target>()
                    .RegisterType<Current.TableCell>()
                    .RegisterType<Current.ClrType>("ClrType")
                    .RegisterType<Current.ImageSource>("ImageSource")
                    .RegisterType<Current.ReportSerializable<Report>>("Report")
                    .RegisterType<Current.ReportBookSerializable<ReportBook>>("ReportBook")
                    .RegisterType<Current.ReportParameterSerializable>("ReportParameter")
                    .RegisterType<Current.TableSerializable<Table>>("Table")
                    .RegisterType<Current.TableSerializable<Crosstab>>("Crosstab")
                    .RegisterType<Current.TableSerializable<List>>("List")
                    .RegisterType<Current.ExternalStyleSheetSerializable>("ExternalStyleSheet")
                    .RegisterType<Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.TypeSelector>>("TypeSelector")
                    .RegisterType<Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.StyleSelector>>("StyleSelector")
                    .RegisterType<Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.AttributeSelector>>("AttributeSelector")
                    .RegisterType<Current.StyleSerializable>("Style")
                    .RegisterType<Current.StyleRuleSerializable>("StyleRule")
                    .RegisterType<Current.FormattingRuleSerializable>("FormattingRule")
                    .RegisterType<Current.ChartSerializable>("Chart")
                    .RegisterType<Current.PictureWatermarkSerializable>("PictureWatermark")
                    .RegisterType<Current.PictureBoxSerializable>("PictureBox")
                    .RegisterType<TableBodyColumn>("Column")
                    .RegisterType<TableBodyRow>("Row")
                    .RegisterType<Current.ToggleVisibilityActionSerializable>("ToggleVisibilityAction")
                    .RegisterType<Current.CheckBoxSerializable>("CheckBox")
                    .RegisterType<Current.ObjectDataSourceSerializable>("ObjectDataSource")
                    .RegisterType<Current.OpenAccessDataSourceSerializable>("OpenAccessDataSource")
                    .RegisterType<Current.PageSettingsSerializable>("PageSettings")
                    .RegisterType<Current.ReportItemBaseSerializable<TextBox>>("TextBox")
                    .RegisterType<Current.ReportItemBaseSerializable<DetailSection>>("DetailSection")
                    .RegisterType<Current.ReportItemBaseSerializable<Panel>>("Panel")
                    .RegisterType<Current.ReportItemBaseSerializable<Barcode>>("Barcode")
                    .RegisterType<Current.ReportItemBaseSerializable<GroupHeaderSection>>("GroupHeaderSection")
                    .RegisterType<Current.ReportItemBaseSerializable<GroupFooterSection>>("GroupFooterSection")
                    .RegisterType<Current.ReportItemBaseSerializable<ReportHeaderSection>>("ReportHeaderSection")
                    .RegisterType<Current.ReportItemBaseSerializable<ReportFooterSection>>("ReportFooterSection")
                    .RegisterType<Current.ReportItemBaseSerializable<PageHeaderSection>>("PageHeaderSection")
                    .RegisterType<Current.ReportItemBaseSerializable<PageFooterSection>>("PageFooterSection")
                    .RegisterType<Current.ReportItemBaseSerializable<Shape>>("Shape")
                    .RegisterType<Current.ReportItemBaseSerializable<SubReport>>("SubReport")
                    .RegisterType<Current.ReportItemBaseSerializable<HtmlTextBox>>("HtmlTextBox")
                    .RegisterType<Current.ArraySerializable<object>>("ArrayOfObject")
                    .RegisterType<Current.ArraySerializable<bool>>("ArrayOfBool")
                    .RegisterType<Current.ArraySerializable<DateTime>>("ArrayOfDateTime")
                    .RegisterType<Current.ArraySerializable<Int16>>("ArrayOfInt16")
                    .RegisterType<Current.ArraySerializable<Int32>>("ArrayOfInt32")
                    .RegisterType<Current.ArraySerializable<Int64>>("ArrayOfInt64")
                    .RegisterType<Current.ArraySerializable<float>>("ArrayOfFloat")
                    .RegisterType<Current.ArraySerializable<double>>("ArrayOfDouble")
                    .RegisterType<Current.ArraySerializable<String>>("ArrayOfString")
                    //register client-defined types based on the namespace
                    .RegisterTypes(Filter(Join(ReportTypes, DataSourceTypes), IsAllowed), currentNamespace, FailIfMissing: false)
                    //register serializable types
                    .RegisterType<Data.SqlServerDataConnection>()

                    //register surrogates
                    .RegisterSerializationSurrogate<Report, Current.ReportSerializable<Report>>(() => new Current.ReportSurrogate<Report>())
                    .RegisterSerializationSurrogate<ReportBook, Current.ReportBookSerializable<ReportBook>>(() => new ObjectSurrogate<ReportBook, Current.ReportBookSerializable<ReportBook>>())
                    .RegisterSerializationSurrogate<UserReport, Current.ReportSerializable<UserReport>>(() => new Current.ReportSurrogate<UserReport>())
                    .RegisterSerializationSurrogate<ToggleVisibilityAction, Current.ToggleVisibilityActionSerializable>(() => new Current.ToggleVisibilityActionSurrogate())
                    .RegisterSerializationSurrogate<ReportParameter, Current.ReportParameterSerializable>(() => new ObjectSurrogate<ReportParameter, Current.ReportParameterSerializable>())
                    .RegisterSerializationSurrogate<Table, Current.TableSerializable<Table>>(() => new ObjectSurrogate<Table, Current.TableSerializable<Table>>())
                    .RegisterSerializationSurrogate<Crosstab, Current.TableSerializable<Crosstab>>(() => new ObjectSurrogate<Crosstab, Current.TableSerializable<Crosstab>>())
                    .RegisterSerializationSurrogate<List, Current.TableSerializable<List>>(() => new ObjectSurrogate<List, Current.TableSerializable<List>>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.ExternalStyleSheet, Current.ExternalStyleSheetSerializable>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.ExternalStyleSheet, Current.ExternalStyleSheetSerializable>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.TypeSelector, Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.TypeSelector>>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.TypeSelector, Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.TypeSelector>>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.StyleSelector, Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.StyleSelector>>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.StyleSelector, Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.StyleSelector>>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.AttributeSelector, Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.AttributeSelector>>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.AttributeSelector, Current.TypeSelectorSerializable<global::Telerik.Reporting.Drawing.AttributeSelector>>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.BackgroundImage, Current.BackgroundImageSerializable>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.BackgroundImage, Current.BackgroundImageSerializable>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.Style, Current.StyleSerializable>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.Style, Current.StyleSerializable>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.StyleRule, Current.StyleRuleSerializable>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.StyleRule, Current.StyleRuleSerializable>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.FormattingRule, Current.FormattingRuleSerializable>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.FormattingRule, Current.FormattingRuleSerializable>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.PictureWatermark, Current.PictureWatermarkSerializable>(() => new ObjectSurrogate<global::Telerik.Reporting.Drawing.PictureWatermark, Current.PictureWatermarkSerializable>())
                    .RegisterSerializationSurrogate<PictureBox, Current.PictureBoxSerializable>(() => new ObjectSurrogate<PictureBox, Current.PictureBoxSerializable>())
                    .RegisterSerializationSurrogate<ObjectDataSource, Current.ObjectDataSourceSerializable>(() => new Current.ObjectDataSourceSurrogate())
                    .RegisterSerializationSurrogate<OpenAccessDataSource, Current.OpenAccessDataSourceSerializable>(() => new Current.OpenAccessDataSourceSurrogate())
                    .RegisterSerializationSurrogate<CheckBox, Current.CheckBoxSerializable>(() => new ObjectSurrogate<CheckBox, Current.CheckBoxSerializable>())
                    .RegisterSerializationSurrogate<Chart, Current.ChartSerializable>(() => new Current.ChartSurrogate())
                    .RegisterSerializationSurrogate<TextBox, Current.ReportItemBaseSerializable<TextBox>>(() => new ObjectSurrogate<TextBox, Current.ReportItemBaseSerializable<TextBox>>())
                    .RegisterSerializationSurrogate<DetailSection, Current.ReportItemBaseSerializable<DetailSection>>(() => new ObjectSurrogate<DetailSection, Current.ReportItemBaseSerializable<DetailSection>>())
                    .RegisterSerializationSurrogate<Panel, Current.ReportItemBaseSerializable<Panel>>(() => new ObjectSurrogate<Panel, Current.ReportItemBaseSerializable<Panel>>())
                    .RegisterSerializationSurrogate<Barcode, Current.ReportItemBaseSerializable<Barcode>>(() => new ObjectSurrogate<Barcode, Current.ReportItemBaseSerializable<Barcode>>())
                    .RegisterSerializationSurrogate<PageFooterSection, Current.ReportItemBaseSerializable<PageFooterSection>>(() => new ObjectSurrogate<PageFooterSection, Current.ReportItemBaseSerializable<PageFooterSection>>())
                    .RegisterSerializationSurrogate<PageHeaderSection, Current.ReportItemBaseSerializable<PageHeaderSection>>(() => new ObjectSurrogate<PageHeaderSection, Current.ReportItemBaseSerializable<PageHeaderSection>>())
                    .RegisterSerializationSurrogate<GroupHeaderSection, Current.ReportItemBaseSerializable<GroupHeaderSection>>(() => new ObjectSurrogate<GroupHeaderSection, Current.ReportItemBaseSerializable<GroupHeaderSection>>())
                    .RegisterSerializationSurrogate<GroupFooterSection, Current.ReportItemBaseSerializable<GroupFooterSection>>(() => new ObjectSurrogate<GroupFooterSection, Current.ReportItemBaseSerializable<GroupFooterSection>>())
                    .RegisterSerializationSurrogate<ReportHeaderSection, Current.ReportItemBaseSerializable<ReportHeaderSection>>(() => new ObjectSurrogate<ReportHeaderSection, Current.ReportItemBaseSerializable<ReportHeaderSection>>())
                    .RegisterSerializationSurrogate<ReportFooterSection, Current.ReportItemBaseSerializable<ReportFooterSection>>(() => new ObjectSurrogate<ReportFooterSection, Current.ReportItemBaseSerializable<ReportFooterSection>>())
                    .RegisterSerializationSurrogate<Shape, Current.ReportItemBaseSerializable<Shape>>(() => new ObjectSurrogate<Shape, Current.ReportItemBaseSerializable<Shape>>())
                    .RegisterSerializationSurrogate<SubReport, Current.ReportItemBaseSerializable<SubReport>>(() => new ObjectSurrogate<SubReport, Current.ReportItemBaseSerializable<SubReport>>())
                    .RegisterSerializationSurrogate<HtmlTextBox, Current.ReportItemBaseSerializable<HtmlTextBox>>(() => new ObjectSurrogate<HtmlTextBox, Current.ReportItemBaseSerializable<HtmlTextBox>>())
                    .RegisterSerializationSurrogate<Drawing.PageSettings, Current.PageSettingsSerializable>(() => new ObjectSurrogate<Drawing.PageSettings, Current.PageSettingsSerializable>())
                    .RegisterSerializationSurrogate<object[], Current.ArraySerializable<object>>(() => new Current.ArraySerializationSurrogate<object>())
                    .RegisterSerializationSurrogate<bool[], Current.ArraySerializable<bool>>(() => new Current.ArraySerializationSurrogate<bool>())
                    .RegisterSerializationSurrogate<DateTime[], Current.ArraySerializable<DateTime>>(() => new Current.ArraySerializationSurrogate<DateTime>())
                    .RegisterSerializationSurrogate<Int16[], Current.ArraySerializable<Int16>>(() => new Current.ArraySerializationSurrogate<Int16>())
                    .RegisterSerializationSurrogate<Int32[], Current.ArraySerializable<Int32>>(() => new Current.ArraySerializationSurrogate<Int32>())
                    .RegisterSerializationSurrogate<Int64[], Current.ArraySerializable<Int64>>(() => new Current.ArraySerializationSurrogate<Int64>())
                    .RegisterSerializationSurrogate<float[], Current.ArraySerializable<float>>(() => new Current.ArraySerializationSurrogate<float>())
                    .RegisterSerializationSurrogate<double[], Current.ArraySerializable<double>>(() => new Current.ArraySerializationSurrogate<double>())
                    .RegisterSerializationSurrogate<String[], Current.ArraySerializable<string>>(() => new Current.ArraySerializationSurrogate<string>())
                    .RegisterSerializationSurrogate(RuntimeType, typeof(Current.ClrType), new Current.ClrTypeSurrogate())
                    //register surrogates based on a predicate
                    .RegisterSerializationSurrogate(type => typeof(Report).IsAssignableFrom(type), type => new Current.ReportSurrogate<Report>())
                    .RegisterSerializationSurrogate(type => typeof(ReportBook).IsAssignableFrom(type), type => new ObjectSurrogate<ReportBook, Current.ReportBookSerializable<ReportBook>>());
            }

            /// <summary>
            /// Lazy concatenation: nothing is read until the caller iterates, list2 is only touched
            /// after list1 is exhausted, and duplicates are kept.
            /// </summary>
            private static IEnumerable<Type> Join(IEnumerable<Type> list1, IEnumerable<Type> list2)
            {
                foreach (var type in list1)
                    yield return type;

                foreach (var type in list2)
                    yield return type;
            }

            /// <summary>
            /// Gate for the assembly scan, applied per type through Filter. Example: a public,
            /// non-abstract, non-obsolete class in one of the listed namespaces passes; the same
            /// class in an unlisted sub-namespace fails at the namespace check; an interface fails
            /// before its namespace is looked at.
            /// </summary>
            private static bool IsAllowed(Type t)
            {
                // Skips null entries in the scanned sequence instead of failing on them.
                if (null == t)
                    return false;

                // Runs before the namespace test, so the attribute lookup in IsObsolete happens
                // for every public concrete type, listed or not.
                if (!IsSerializable(t))
                    return false;

                if (!IsNamespaceAllowed(t))
                    return false;

                return true;
            }

            /// <summary>
            /// Matches whole names against namespaceIncludeList, ignoring case under the current
            /// culture, so a listed namespace does not admit its sub-namespaces, which is why
            /// Drawing.Shapes has its own entry. A type without a namespace never matches, since
            /// null becomes an empty string and no entry is empty.
            /// </summary>
            private static bool IsNamespaceAllowed(Type t)
            {
                foreach (var ns in namespaceIncludeList)
                    if (String.Equals(ns, t.Namespace ?? "", StringComparison.CurrentCultureIgnoreCase))
                        return true;

                return false;
            }

            /// <summary>
            /// Type.IsPublic is true only for top-level public types, so nested types are rejected
            /// even when declared public; abstract classes and interfaces, which cannot be
            /// instantiated, are rejected too.
            /// </summary>
            private static bool IsSerializable(Type t)
            {
                return t.IsPublic && !t.IsAbstract && !t.IsInterface && !IsObsolete(t);
            }

            /// <summary>
            /// Only an ObsoleteAttribute declared on the type itself counts: inherit is false, so a
            /// subclass of an obsolete class still passes.
            /// </summary>
            private static bool IsObsolete(Type t)
            {
                return (t.GetCustomAttributes(typeof(ObsoleteAttribute), false).Length > 0);
            }

            /// <summary>
            /// Deferred filter: the predicate runs for each item only while the result is
            /// enumerated, so IsAllowed is actually called inside RegisterTypes, not here.
            /// </summary>
            private static IEnumerable<T> Filter<T>(IEnumerable<T> items, Predicate<T> predicate)
            {
                foreach (var item in items)
                {
                    // Items for which the predicate returns false are dropped silently.
                    if (predicate(item))
                        yield return item;
                }
            }
        }
    }
}

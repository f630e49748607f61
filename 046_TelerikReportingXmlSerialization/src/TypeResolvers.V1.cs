/*
 * Builds the resolver for the older report XML format, layered over a parent resolver passed in by
 * the caller. It first maps the older element names to V1 serializable classes, then registers
 * surrogates that produce those classes. Most surrogate sources are the Current.* serializable
 * classes that the current resolver's surrogates produce from report objects, so here the
 * translation starts from that form rather than from the report object. The plain items TextBox,
 * Panel, Barcode, CheckBox, HtmlTextBox, Shape and SubReport, and Drawing.PageSettings, are
 * instead mapped from their own types directly.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization
{
    partial class TypeResolvers
    {
        /// <summary>
        /// The parent goes to the TypeResolver constructor; every Register call returns a
        /// TypeResolver on which the next call is made, and the result of the last one is returned.
        /// </summary>
        public static ITypeResolver V1(ITypeResolver parent)
        {
            // Only the report, items, tables, chart, parameters, toggle actions, Target and
            // PaperSize get names here; sections, data sources, styles and arrays have none.
            // Table, Crosstab and List share TableSerializable and use TableSurrogate, differing
            // only in the type argument, and ToggleVisibilityAction has its own surrogate, while
            // all other pairs use the generic ObjectSurrogate. Target and PaperSize are named but
            // get no surrogate. ReportParameterAvailableValuesSerializable gets a surrogate but no
            // element name.
            return new TypeResolver(parent)
                //register default namespace        
                .RegisterDefaultNamespace("")
                        .RegisterType<V1.Target>("Target")
                        .RegisterType<V1.PaperSize>("PaperSize")
                        .RegisterType<V1.ReportParameterSerializable>("ReportParameter")
                        .RegisterType<V1.ToggleVisibilityActionSerializable>("ToggleVisibilityAction")
                        .RegisterType<V1.ReportSerializable<Report>>("Report")
                        .RegisterType<V1.PictureBoxSerializable>("PictureBox")
                        .RegisterType<V1.ReportItemSerializable<Barcode>>("Barcode")
                        .RegisterType<V1.ReportItemSerializable<TextBox>>("TextBox")
                        .RegisterType<V1.ReportItemSerializable<Panel>>("Panel")
                        .RegisterType<V1.ReportItemSerializable<CheckBox>>("CheckBox")
                        .RegisterType<V1.ReportItemSerializable<HtmlTextBox>>("HtmlTextBox")
                        .RegisterType<V1.ReportItemSerializable<Shape>>("Shape")
                        .RegisterType<V1.ReportItemSerializable<SubReport>>("SubReport")
                        .RegisterType<V1.TableSerializable<Table>>("Table")
                        .RegisterType<V1.TableSerializable<Crosstab>>("Crosstab")
                        .RegisterType<V1.TableSerializable<List>>("List")
                        .RegisterType<V1.ChartSerializable>("Chart")


                    //register surrogates
                    .RegisterSerializationSurrogate<Current.ReportSerializable<Report>, V1.ReportSerializable<Report>>(() => new ObjectSurrogate<Current.ReportSerializable<Report>, V1.ReportSerializable<Report>>())
                    .RegisterSerializationSurrogate<global::Telerik.Reporting.Drawing.PageSettings, V1.PageSettingsSerializable>(() => new ObjectSurrogate<Drawing.PageSettings, V1.PageSettingsSerializable>())
                    .RegisterSerializationSurrogate<Current.ToggleVisibilityActionSerializable, V1.ToggleVisibilityActionSerializable>(() => new V1.ToggleVisibilityActionSurrogate())
                    .RegisterSerializationSurrogate<Current.TableSerializable<Table>, V1.TableSerializable<Table>>(() => new V1.TableSurrogate<Table>())
                    .RegisterSerializationSurrogate<Current.TableSerializable<Crosstab>, V1.TableSerializable<Crosstab>>(() => new V1.TableSurrogate<Crosstab>())
                    .RegisterSerializationSurrogate<Current.TableSerializable<List>, V1.TableSerializable<List>>(() => new V1.TableSurrogate<List>())
                    .RegisterSerializationSurrogate<Current.ChartSerializable, V1.ChartSerializable>(() => new ObjectSurrogate<Current.ChartSerializable, V1.ChartSerializable>())
                    .RegisterSerializationSurrogate<TextBox, V1.ReportItemSerializable<TextBox>>(() => new ObjectSurrogate<TextBox, V1.ReportItemSerializable<TextBox>>())
                    .RegisterSerializationSurrogate<Current.PictureBoxSerializable, V1.PictureBoxSerializable>(() => new ObjectSurrogate<Current.PictureBoxSerializable, V1.PictureBoxSerializable>())
                    .RegisterSerializationSurrogate<Panel, V1.ReportItemSerializable<Panel>>(() => new ObjectSurrogate<Panel, V1.ReportItemSerializable<Panel>>())
                    .RegisterSerializationSurrogate<Barcode, V1.ReportItemSerializable<Barcode>>(() => new ObjectSurrogate<Barcode, V1.ReportItemSerializable<Barcode>>())
                    .RegisterSerializationSurrogate<CheckBox, V1.ReportItemSerializable<CheckBox>>(() => new ObjectSurrogate<CheckBox, V1.ReportItemSerializable<CheckBox>>())
                    .RegisterSerializationSurrogate<HtmlTextBox, V1.ReportItemSerializable<HtmlTextBox>>(() => new ObjectSurrogate<HtmlTextBox, V1.ReportItemSerializable<HtmlTextBox>>())
                    .RegisterSerializationSurrogate<Shape, V1.ReportItemSerializable<Shape>>(() => new ObjectSurrogate<Shape, V1.ReportItemSerializable<Shape>>())
                    .RegisterSerializationSurrogate<SubReport, V1.ReportItemSerializable<SubReport>>(() => new ObjectSurrogate<SubReport, V1.ReportItemSerializable<SubReport>>())
                    .RegisterSerializationSurrogate<Current.ReportParameterSerializable, V1.ReportParameterSerializable>(() => new ObjectSurrogate<Current.ReportParameterSerializable, V1.ReportParameterSerializable>())
                    .RegisterSerializationSurrogate<Current.ReportParameterAvailableValuesSerializable, V1.ReportParameterAvailableValuesSerializable>(() => new ObjectSurrogate<Current.ReportParameterAvailableValuesSerializable, V1.ReportParameterAvailableValuesSerializable>());
        }
    }
}

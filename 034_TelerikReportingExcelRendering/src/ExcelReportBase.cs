namespace Telerik.Reporting.ExcelRendering
{
    using Drawing;
    using Telerik.Reporting.Interfaces.Attributes;

    /// <summary>
    /// Represents an Excel report item.
    /// </summary>
    [ExtensionParameter("DefaultPageHeader", typeof(bool), null)]
    [ExtensionParameter("Precision", typeof(float), 1f)]
    [ExtensionParameter("UseNativePageFooter", typeof(bool), true)]
    [ExtensionLocalizedDescription("Description")]
    [ExtensionParameter("UseNativePageHeader", typeof(bool), false)]
    [ExtensionParameter("DefaultPageFooter", typeof(bool), null)]
    [ExtensionParameter("ShowGridlines", typeof(bool), false)]
    [ExtensionParameter("Unit", typeof(UnitType), "pt")]
    public class ExcelReportBase
    {        
    }
}

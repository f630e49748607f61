namespace Alrinor.Sprout.Reporting.Reports
{
    public partial class ReportSectionFlightInteriorOrientation
    {
        // The constructor of the name/value row that the template builds (the decompiled piece holds only its fields).
        private partial struct NameToValue
        {
            public NameToValue(string name, double value)
            {
                Name = name;
                Value = value;
            }
        }
    }
}

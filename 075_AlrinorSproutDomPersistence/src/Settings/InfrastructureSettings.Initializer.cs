using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class InfrastructureSettings
    {
        /// <summary>
        /// Sets the comparers that the class declares and reads but does not assign: equality and
        /// hash over every public property the class declares; the abbreviation tables and the read-only Default.
        /// </summary>
        static InfrastructureSettings()
        {
            EqualsBuilder = new EqualsBuilder<InfrastructureSettings>().IncludeAllPublic(false).Compile();
            HashCodeBuilder = new HashCodeBuilder<InfrastructureSettings>().IncludeAllPublic(false);
            // No default abbreviations are known: the tables start empty (GetDefault...Abbreviation gives "").
            AbbreviationsHorizontalPointsOfInterest = new Dictionary<PointOfInterest, string>();
            AbbreviationsVerticalPointsOfInterest = new Dictionary<PointOfInterest, string>();
            defaultInfrastructureSettings = new InfrastructureSettings().AsReadOnly();
        }
    }
}

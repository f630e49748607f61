using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tests
{
    public class CatalogueServiceSearchTests
    {
        /// <summary>
        /// Going to the last page of 47 matches, 10 a page, shows records 38 to 47, so the last record is shown.
        /// </summary>
        [Fact]
        public void GoToLastRecord_ShowsTheLastRecord()
        {
            var search = new CatalogueServiceSearchViewModel { MaxRecords = 47 };

            search.GoToLastRecord();

            Assert.Equal(38, search.CurrentPosition);
        }
    }
}

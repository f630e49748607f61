using System.Xml.Linq;
using Alrinor.Sprout.Data.Gml.Import;
using Alrinor.Sprout.Data.Gml.V321;
using Xunit;
namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class DebugTmp
    {
        [Fact]
        public void D()
        {
            var element = XElement.Parse("<gml:LineString xmlns:gml=\"http://www.opengis.net/gml/3.2\"><gml:pos>1 2 3</gml:pos><gml:pos>4 5 6</gml:pos></gml:LineString>");
            Assert.True(Serializer.Deserialize(element, out LineStringType l));
            Assert.Equal(2, l.Items.Length);
            Assert.Equal(ItemsChoiceType.pos, l.ItemsElementName[0]);
            var c = new Gml321Import().CreateCurve(l, null);
            Assert.NotNull(c);
        }
    }
}

/*
 * Calls GeometryEditor's private static TryJoinFeatures on three lines laid end to end along the x
 * axis (A from 0 to 1, B from 1 to 2, C from 2 to 3) and checks what one pass produces.
 */
using System.Collections.Generic;
using System.Reflection;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    public class GeometryEditorJoinTests
    {
        private static Line Line(string id, double x0, double x1)
        {
            var line = new Line { FeatureId = id, Shape = new LineSegmentStrip(new IPoint3[] { new Point3(x0, 0, 0), new Point3(x1, 0, 0) }) };
            // Entity.Id has no public setter, so the nonpublic one is called to make Id match
            // FeatureId.
            typeof(Entity).GetProperty("Id").GetSetMethod(true).Invoke(line, new object[] { id });
            return line;
        }

        [Fact]
        public void A_partner_merged_away_is_not_joined_again_in_the_same_pass()
        {
            var features = new List<FeatureEntity> { Line("A", 0, 1), Line("B", 1, 2), Line("C", 2, 3) };
            // The two null slots stand for TryJoinFeatures' out or ref parameters; Invoke writes
            // their final values back into this array, which is how args[1] and args[2] are read
            // afterwards.
            var args = new object[] { features, null, null };

            typeof(GeometryEditor).GetMethod("TryJoinFeatures", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

            Assert.Single((List<FeatureEntity>)args[1]);
            Assert.Equal("B", Assert.Single((List<FeatureEntity>)args[2]).FeatureId);
        }
    }
}

/*
 * Runs GeometryEditor's private SplitShape and checks where a line or an area outline is cut at an
 * anchor point. RealProxy fakes stand in for the document context, its query cache and the
 * library-line cache rule, so the split reads its surroundings through a chain of three proxies.
 * Split fills a nonpublic ShapeSplitContext with anchor, document context and feature, and the
 * public fields IsValid, ModifiedFeature and NewFeature of the result are read back by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Windows.Components.Contracts;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    public class GeometryEditorSplitTests
    {
        /// <summary>Answers the document context's query cache with a cache whose library lines are the given ones.</summary>
        private sealed class Fake<T> : RealProxy
        {
            /// <summary>
            /// Maps the called member's name to its return value; every fake here ignores both the
            /// name and the arguments and answers any call alike.
            /// </summary>
            private readonly System.Func<string, object> answer;

            /// <summary>
            /// RealProxy can only stand in for an interface or a MarshalByRefObject type, which
            /// each faked T must be.
            /// </summary>
            public Fake(System.Func<string, object> answer) : base(typeof(T)) { this.answer = answer; }

            /// <summary>
            /// The transparent proxy is what callers use as a T; every call on it is routed to
            /// Invoke.
            /// </summary>
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // The answer becomes the return value with no out arguments, so it must be
                // assignable to the called member's return type or the caller's cast fails.
                return new ReturnMessage(answer(call.MethodName), null, 0, call.LogicalCallContext, call);
            }
        }

        private static object Split(FeatureEntity feature, TechnicalPoint anchor, IEnumerable<Line> libraryLines)
        {
            // Each call on the cache rule runs the lambda again and gets a new enumerator over
            // libraryLines, so every enumeration starts from the first line.
            var lines = new Fake<ICollectionCacheRule<Line>>(name => libraryLines.GetEnumerator()).Object;
            var cache = new Fake<IQueryCache>(name => lines).Object;
            var documentContext = new Fake<IDocumentContext>(name => cache).Object;

            // ShapeSplitContext is made with its parameterless constructor and its public fields
            // are set one by one; fields not named here keep their defaults.
            var contextType = typeof(GeometryEditor).GetNestedType("ShapeSplitContext", BindingFlags.NonPublic);
            var context = System.Activator.CreateInstance(contextType);
            contextType.GetField("Anchor").SetValue(context, anchor);
            contextType.GetField("DocumentContext").SetValue(context, documentContext);
            contextType.GetField("Feature").SetValue(context, feature);
            // The parameter-type filter picks the SplitShape overload that takes exactly one
            // ShapeSplitContext.
            var split = typeof(GeometryEditor).GetMethod("SplitShape", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { contextType }, null);
            return split.Invoke(null, new[] { context });
        }

        private static T Field<T>(object result, string name) => (T)result.GetType().GetField(name).GetValue(result);

        private static IPoint3[] Points(FeatureEntity feature) => ((LineSegmentStrip)feature.Shape).Points.ToArray();

        [Fact]
        public void Splitting_a_line_at_an_inner_vertex_gives_two_lines_sharing_it()
        {
            var line = new Line { FeatureId = "Fence", Shape = new LineSegmentStrip(new IPoint3[] { new Point3(0, 0, 0), new Point3(1, 0, 0), new Point3(2, 1, 0) }) };
            var anchor = new TechnicalPoint { Position = new Position(1, 0, 0) };

            // Cutting the strip 0 → 1 → 2 at its middle vertex x = 1 should leave the first half
            // on the original feature and put the second half on a new one, both holding that
            // vertex; the line itself is the only library line the fake cache returns.
            var result = Split(line, anchor, new[] { line });

            Assert.True(Field<bool>(result, "IsValid"));
            var modified = Field<FeatureEntity>(result, "ModifiedFeature");
            var added = Field<FeatureEntity>(result, "NewFeature");
            Assert.Equal(new[] { 0d, 1d }, Points(modified).Select(p => p.GetX()));
            Assert.Equal(new[] { 1d, 2d }, Points(added).Select(p => p.GetX()));
            Assert.Equal("Fence", modified.FeatureId);
            // The original keeps its FeatureId while the new feature receives a different one.
            Assert.NotEqual("Fence", added.FeatureId);
        }

        [Fact]
        public void A_line_is_not_split_at_its_end_point()
        {
            var line = new Line { FeatureId = "Fence", Shape = new LineSegmentStrip(new IPoint3[] { new Point3(0, 0, 0), new Point3(1, 0, 0), new Point3(2, 1, 0) }) };
            var anchor = new TechnicalPoint { Position = new Position(2, 1, 0) };

            // An anchor on the last vertex, (2, 1, 0), yields an invalid result instead of a
            // split.
            Assert.False(Field<bool>(Split(line, anchor, new Line[0]), "IsValid"));
        }

        [Fact]
        public void Splitting_the_polygon_of_an_area_gives_two_lines()
        {
            var area = new Area { FeatureId = "Lawn", Shape = new Polygon(new IPoint3[] { new Point3(0, 0, 0), new Point3(2, 0, 0), new Point3(2, 2, 0), new Point3(0, 0, 0) }) };
            // The closed outline 0,0 → 2,0 → 2,2 → 0,0 is cut at its second vertex, and both
            // halves come back as Line features rather than as an Area.
            var anchor = new TechnicalPoint { Position = new Position(2, 0, 0) };

            var result = Split(area, anchor, new Line[0]);

            Assert.True(Field<bool>(result, "IsValid"));
            Assert.IsType<Line>(Field<FeatureEntity>(result, "ModifiedFeature"));
            Assert.IsType<Line>(Field<FeatureEntity>(result, "NewFeature"));
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Contracts.Tests
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using Xunit;

    public class CommandParametersTests
    {
        // The level line commands (join, split, reverse) take only the references that their
        // can-execute checks accept: targets of a level line, and measurements of a level line or
        // of a level measure application.
        [Fact]
        public void LevelLineParametersKeepOnlyTargetAndMeasurementReferences()
        {
            var line = new LevelLineApplication();
            var target = new LevelTarget();
            var measurement = new LevelMeasurement();
            var targetReference = ObjectReference.Create<LevelLineApplication, ILevelTarget>(line, l => target);
            var measurementReference = ObjectReference.Create<LevelLineApplication, ILevelMeasurement>(line, l => measurement);
            var lineReference = ObjectReference.Create(line);

            var parameters = new LevelLineApplicationParameters(
                new DocumentContext(),
                null,
                new IObjectReference[] { targetReference, lineReference, measurementReference },
                new IObjectReference[] { measurementReference, lineReference, targetReference });

            Assert.Equal(new IObjectReference[] { targetReference }, parameters.LevelTargetObjectReferences.ToArray());
            Assert.Equal(new IObjectReference[] { measurementReference }, parameters.LevelMeasurementObjectReferences.ToArray());
        }

        // A selection holds one item per stored object: items made from references to the same
        // object are equal unless they carry different selection extensions.
        [Fact]
        public void SelectedItemsOfTheSameStoredObjectAreEqual()
        {
            var id = Guid.NewGuid().ToString();
            var item = new SelectedItem(ObjectReference.Create<LevelLineApplication>(id));
            var same = new SelectedItem(ObjectReference.Create<LevelLineApplication>(id));
            var other = new SelectedItem(ObjectReference.Create<LevelLineApplication>(Guid.NewGuid().ToString()));

            Assert.Equal(item, same);
            Assert.Equal(item.GetHashCode(), same.GetHashCode());
            Assert.NotEqual(item, other);

            same.SelectionExtension = "vertex 2";
            Assert.NotEqual(item, same);
        }

        // The reverse command's parameters hold the feature to reverse and refuse a missing one
        // with an ArgumentNullException (built without the contracts rewriter, the contract call
        // threw for every feature).
        [Fact]
        public void ReverseShapeParametersTakeAFeatureAndRefuseNone()
        {
            var feature = new ObjectProvider<FeatureEntity>(new Line());

            Assert.Same(feature, new ReverseShapeParameters(feature).Feature);
            Assert.Throws<ArgumentNullException>(() => new ReverseShapeParameters(null));
        }
    }
}

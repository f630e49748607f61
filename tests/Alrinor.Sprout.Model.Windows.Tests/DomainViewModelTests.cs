/*
 * Defines a station entity whose metadata names a view model as its BareType and a
 * self-referencing node type, then checks that boxing a station yields its view model, that
 * committing writes edits into a clone rather than the original, and that the view-model check
 * ends on a cycle.
 */
namespace Alrinor.Sprout.Model.Windows.Tests
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model.Constraints;
    using Xunit;

    public interface IStation : IEntity
    {
        string Name { get; }
    }

    [Serializable]
    [MetadataType(typeof(StationMetadata))]
    public sealed class Station : Entity, IStation
    {
        public Station()
        {
        }

        public Station(string id)
        {
            this.Id = id;
        }

        public string Name { get; set; }
    }

    // The view model the metadata names as the station's boxed type.
    public sealed class StationViewModel : SproutDomainViewModel, IStation
    {
        public StationViewModel(Station station)
        {
            // Only BoxedObject is set here; the test reads Name as "S1" right after Box, so the
            // values come from the entity through boxing, not from this constructor.
            this.BoxedObject = station;
        }

        public string Name { get; set; }

        public string Id { get; set; }

        public DateTime LastModified { get; set; }
    }

    public sealed class StationMetadata : MetadataObject
    {
        private static readonly Dictionary<string, IPropertyMetadata> Props = new Dictionary<string, IPropertyMetadata>
        {
            { "Name", new PropertyMetadata<IStation, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
        };

        public override Type InterfaceType => typeof(IStation);

        /// <summary>
        /// BareType names the view model class that Box creates for a Station; NodeMetadata gives
        /// none.
        /// </summary>
        public override Type BareType => typeof(StationViewModel);

        public override Type DomType => typeof(Station);

        public override IDictionary<string, IPropertyMetadata> Properties => Props;

        public override bool AreInterfaceEqual(object a, object b) => ReferenceEquals(a, b);
    }

    public interface INode : IEntity
    {
        INode Next { get; }
    }

    [Serializable]
    [MetadataType(typeof(NodeMetadata))]
    public sealed class Node : Entity, INode
    {
        /// <summary>
        /// Next can point back at an earlier node, which is how the cycle test is built.
        /// </summary>
        public INode Next { get; set; }
    }

    public sealed class NodeMetadata : MetadataObject
    {
        private static readonly Dictionary<string, IPropertyMetadata> Props = new Dictionary<string, IPropertyMetadata>
        {
            { "Next", new PropertyMetadata<INode, INode>("Next", null, CheckedConstraints<INode>.Empty, EnforcedConstraints<INode>.Empty, false) },
        };

        public override Type InterfaceType => typeof(INode);

        public override Type DomType => typeof(Node);

        public override IDictionary<string, IPropertyMetadata> Properties => Props;

        public override bool AreInterfaceEqual(object a, object b) => ReferenceEquals(a, b);
    }

    public class DomainViewModelTests
    {
        [Fact]
        public void ViewModelExposesEntityAndCommitsEditsToAClone()
        {
            var station = new Station("s1") { Name = "S1" };

            var viewModel = (StationViewModel)SproutDomainViewModel.Box(station);
            Assert.Equal("S1", viewModel.Name);

            viewModel.Name = "S2";
            // Commit leaves station at "S1", keeps it as OriginalObject and makes BoxedObject a
            // different Station carrying "S2".
            viewModel.Commit();

            Assert.Equal("S1", station.Name);
            Assert.Same(station, viewModel.OriginalObject);
            Assert.Equal("S2", ((Station)viewModel.BoxedObject).Name);
        }

        [Fact]
        public void ViewModelCheckEndsOnNodesThatReferToEachOther()
        {
            var first = new Node();
            var second = new Node { Next = first };
            first.Next = second;

            // first and second point at each other, so the check must stop on a node it has
            // already seen; the test passes only if it returns without throwing.
            var error = Record.Exception(() => DomainViewModelBase.CheckHasViewModel(first));

            Assert.Null(error);
        }
    }
}

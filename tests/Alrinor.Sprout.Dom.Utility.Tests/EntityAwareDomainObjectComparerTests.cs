/*
 * Checks that EntityAwareDomainObjectComparer treats two separate DataSource instances as unequal,
 * treats one instance as equal to itself, and gives it a stable hash code.
 */
namespace Alrinor.Sprout.Dom.Utility.Tests
{
    using Alrinor.Sprout.Dom;
    using Xunit;

    public class EntityAwareDomainObjectComparerTests
    {
        [Fact]
        public void ComparesEntitiesByReference()
        {
            var a = new DataSource();
            var b = new DataSource();
            var comparer = EntityAwareDomainObjectComparer.Instance;

            Assert.False(comparer.Equals(a, b));
            Assert.True(comparer.Equals(a, a));
            Assert.Equal(comparer.GetHashCode(a), comparer.GetHashCode(a));
        }
    }
}

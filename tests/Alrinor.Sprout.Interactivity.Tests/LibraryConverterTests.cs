/*
 * Checks LibraryConverter's point merge tolerance against display precision and unit, and the
 * naming order of its NameProvider.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    public class LibraryConverterTests
    {
        [Fact]
        public void Point_merge_tolerance_follows_the_display_precision_in_the_project_unit()
        {
            // Three decimals in metres give 10^-3, that is 0.001 m.
            Assert.Equal(0.001, LibraryConverter.ComputeMaximumError(3, LinearUnit.Meter), 12);
            // Outside 0..5 decimals the tolerance falls back to 1e-6.
            Assert.Equal(1e-6, LibraryConverter.ComputeMaximumError(8, LinearUnit.Meter), 15);
            // Three decimals of a foot, as the metre value the coordinates are held in.
            Assert.Equal(0.001 * 0.3048, LibraryConverter.ComputeMaximumError(3, LinearUnit.Foot), 12);
        }

        [Fact]
        public void Index_first_names_put_the_number_before_the_template_and_skip_taken_names()
        {
            // "0P" is already taken, so the index-first provider skips index 0 and returns "1P";
            // the prefix provider, with nothing taken, puts the template first and starts at "P0".
            var indexFirst = new LibraryConverter.NameProvider(new HashSet<string> { "0P" }, "P", CADConversionSettings.ConversionNamingScheme.IndexFirst);
            Assert.Equal("1P", indexFirst.GetNextId());
            var prefix = new LibraryConverter.NameProvider(new HashSet<string>(), "P", CADConversionSettings.ConversionNamingScheme.Prefix);
            Assert.Equal("P0", prefix.GetNextId());
        }
    }
}

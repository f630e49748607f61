using Xunit;

namespace Alrinor.Sprout.Data.Oda.Tests
{
    public class EntityReaderTests
    {
        // Height, width, font and colour codes of a multiline text leave no value behind in the label.
        [Theory]
        [InlineData(@"{\C1;Red}", "Red")]
        [InlineData(@"{\H2.5x;Big}", "Big")]
        [InlineData(@"\W0.8;Narrow", "Narrow")]
        [InlineData(@"{\Farial|b0|i0|c0|p34;Text}", "Text")]
        public void A_multiline_texts_format_codes_are_removed_with_their_values(string text, string label)
        {
            Assert.Equal(label, EntityReader.RemoveNotSupportedFormatCodes(text));
        }
    }
}

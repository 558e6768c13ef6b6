/*
 * Checks that MarkerHelper repeats a marker three times, both inside a WordML run's w:t and as
 * plain text.
 */
using Symenex.IncompleteItems.UI.Helpers;
using Xunit;

namespace Symenex.IncompleteItems.UI.Tests
{
    public class MarkerHelperTests
    {
        [Fact]
        public void MarkerIsRepeatedThreeTimesInsideItsRunOrAsPlainText()
        {
            // Only the text inside w:t is tripled; the run and its bold property appear once.
            Assert.Equal("<w:r><w:rPr><w:b/></w:rPr><w:t>___</w:t></w:r>",
                         MarkerHelper.GetMarkerWithThreeCharactersAsRuns("<w:r><w:rPr><w:b/></w:rPr><w:t>_</w:t></w:r>"));
            Assert.Equal("???", MarkerHelper.GetMarkerWithThreeCharactersAsRuns("?"));
        }
    }
}

/*
 * Unit tests for the format detector and the string extensions: span choice when JSON and XML
 * overlap, no match, removal of the last numeric line, and int overflow.
 */
using PowerShellScriptRunner.extensions;
using Xunit;

namespace PowerShellScriptRunner.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Both delimiter kinds are registered so the detector has to choose between them.
        /// </summary>
        private static FormatDetector NewDetector()
        {
            FormatDetector detector = new FormatDetector();
            detector.Register(new JSONDelimiters());
            detector.Register(new XMLDelimiters());
            return detector;
        }

        [Fact]
        public void DetectorTakesTheWidestSpanWhenJsonAndXmlBothAppear()
        {
            // The XML span runs from index 1 to 5 and the JSON span from 2 to 4, so the wider XML
            // span is returned.
            Format? format = NewDetector().TryDetect(new[] { "noise", "<a>", "{", "}", "</a>", "0" });

            Assert.IsType<XMLDelimiters>(format.Value.Delimiters);
            Assert.Equal((1, 5), (format.Value.FirstLineIndex, format.Value.LastLineIndex));
        }

        [Fact]
        public void DetectorGivesNullWithNoDelimiter()
        {
            Assert.Null(NewDetector().TryDetect(new[] { "alpha", "beta" }));
        }

        [Fact]
        public void ReduceToStringDropsOnlyTheLastNumericLine()
        {
            // Only the later numeric line "2" is removed; the earlier "1" stays.
            Assert.Equal(string.Join(System.Environment.NewLine, "a", "1", "b", "c"),
                new[] { "a", "1", "b", "2", "c" }.ReduceToString());
        }

        [Fact]
        public void TryGetNumberGivesNullOnOverflow()
        {
            // This value is one above int.MaxValue, so the result is null rather than a wrapped
            // number.
            Assert.Null("2147483648".TryGetNumber());
        }
    }
}

/*
 * Holds which delimiter pair matched and the span of output lines that block covers.
 */
namespace PowerShellScriptRunner
{
    struct Format
    {
        internal IFormatDelimiters Delimiters { get; set; }
        internal int FirstLineIndex { get; set; }
        internal int LastLineIndex { get; set; }

        internal int GetLineCount()
        {
            // The last index is one past the closing line, so a span of (1, 5) counts 4 lines.
            return LastLineIndex - FirstLineIndex;
        }
    }
}

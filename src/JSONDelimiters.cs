/*
 * Supplies curly braces as the start and end delimiters for JSON detection.
 */
namespace PowerShellScriptRunner
{
    class JSONDelimiters : IFormatDelimiters
    {
        public char GetStartDelimiter()
        {
            return '{';
        }

        public char GetEndDelimiter()
        {
            return '}';
        }
    }
}

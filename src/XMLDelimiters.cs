/*
 * Supplies angle brackets as the start and end delimiters for XML detection.
 */
namespace PowerShellScriptRunner
{
    class XMLDelimiters : IFormatDelimiters
    {
        public char GetStartDelimiter()
        {
            return '<';
        }

        public char GetEndDelimiter()
        {
            return '>';
        }
    }
}

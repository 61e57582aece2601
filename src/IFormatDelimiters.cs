/*
 * Supplies the opening and closing characters that mark a structured output block.
 */
namespace PowerShellScriptRunner
{
    interface IFormatDelimiters
    {
        char GetStartDelimiter();

        char GetEndDelimiter();
    }
}

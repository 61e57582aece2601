/*
 * Turns PowerShell output objects into trimmed strings, dropping null objects and any that are
 * empty or whitespace after trimming.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace PowerShellScriptRunner.extensions
{
    static class PSObjectExtension
    {
        internal static IEnumerable<string> GetStrings(this IEnumerable<PSObject> items)
        {
            return items
                .Select(item => item?.ToString().Trim())
                .Where(item => !string.IsNullOrEmpty(item));
        }
    }
}

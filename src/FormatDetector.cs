/*
 * Picks, among the registered delimiter pairs, the one whose delimiters span the most lines,
 * merging each format's earliest start line and latest end value into bounds; returns null when no
 * delimiter appears.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using PowerShellScriptRunner.extensions;

namespace PowerShellScriptRunner
{
    class FormatDetector
    {
        private List<IFormatDelimiters> _formats = new List<IFormatDelimiters>(); 

        internal void Register(IFormatDelimiters format)
        {
            _formats.Add(format);
        }

        internal Format? TryDetect(IEnumerable<string> lines)
        {
            IDictionary<IFormatDelimiters, int> startDelimiters = lines.GetAllStartDelimiters(_formats);
            IDictionary<IFormatDelimiters, int> endDelimiters = lines.GetAllEndDelimiters(_formats);

            // Start and end values of a format merge into bounds, and a format seen by only one
            // delimiter still appears; start 1 and end 4 give FirstLineIndex 1, LastLineIndex 4.
            KeyValuePair<IFormatDelimiters, Format>? format = startDelimiters
                .Concat(endDelimiters)
                .ToLookup(v => v.Key, v => v.Value)
                .ToDictionary(v => v.Key, 
                    v => new Format { 
                        Delimiters = v.Key,
                        FirstLineIndex = v.Min(), 
                        LastLineIndex = v.Max() })
                .Reverse()
                .Aggregate((KeyValuePair<IFormatDelimiters, Format>?)null, (acc, entry) =>
                    acc?.Value.GetLineCount() > entry.Value.GetLineCount() ? acc : entry);

            return format?.Value;
        }

    }
}

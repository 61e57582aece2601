/*
 * Line helpers for PowerShell output: they locate delimiter bounds per format, cut the output down
 * to the widest detected JSON or XML block via FormatDetector, and join lines while dropping the
 * last numeric one.
 */
using System.Collections.Generic;
using System.Linq;

namespace PowerShellScriptRunner.extensions
{
    static class StringExtensions
    {
        internal static int FirstIndexOfDelimiter(this string line, IFormatDelimiters format)
        {
            return line.IndexOf(format.GetStartDelimiter());
        }
        internal static int LastIndexOfDelimiter(this string line, IFormatDelimiters format)
        {
            return line.LastIndexOf(format.GetEndDelimiter());
        }

        internal static string TrimBeforeDelimiter(this string line, IFormatDelimiters format)
        {
            // The line must contain the start delimiter; a -1 index makes Substring throw.
            return line.Substring(line.FirstIndexOfDelimiter(format)).Trim();
        }
        internal static string TrimAfterDelimiter(this string line, IFormatDelimiters format)
        {
            // With no end delimiter, -1 + 1 gives 0 and the result is empty; "} 0" becomes "}".
            return line.Substring(0, line.LastIndexOfDelimiter(format) + 1).Trim();
        }

        internal static int? TryFindLastNumber(this IEnumerable<string> items)
        {
            string result = items.LastOrDefault(item => item.IsNumber());
            return result?.TryGetNumber();
        }
        private static int IndexOfLastNumber(this IEnumerable<string> items)
        {
            // Subtracts the run of trailing non-numeric items: for a, 3, b, c that is 4 - 2 - 1 =
            // 1; with no number it yields -1.
            return items.Count() - items.Reverse().TakeWhile(item => !item.IsNumber()).Count() - 1;
        }

        internal static IDictionary<IFormatDelimiters, int> GetAllStartDelimiters(this IEnumerable<string> items, IEnumerable<IFormatDelimiters> formatDelimiters)
        {
            // Each format maps to the lowest index of a line holding its start character; formats
            // never seen are absent.
            return items.SelectMany((item, index) =>
            {
                return formatDelimiters
                .Where(format => item.Contains(format.GetStartDelimiter()))
                .Select(format => (format, index));
            })
            .ToLookup(entry => entry.format, entry => entry.index)
            .ToDictionary(entry => entry.Key, entry => entry.Min());
        }

        internal static IDictionary<IFormatDelimiters, int> GetAllEndDelimiters(this IEnumerable<string> items, IEnumerable<IFormatDelimiters> formatDelimiters)
        {
            return items.Reverse().SelectMany((item, index) =>
            {
                return formatDelimiters
                .Where(format => item.Contains(format.GetEndDelimiter()))
                .Select(format => (format, end: items.Count() - index));
            })
            .ToLookup(entry => entry.format, entry => entry.end)
            .ToDictionary(entry => entry.Key, entry => entry.Max());
        }

        internal static IEnumerable<string> TrimToFormat(this IEnumerable<string> lines)
        {
            FormatDetector detector = new FormatDetector();
            detector.Register(new JSONDelimiters());
            detector.Register(new XMLDelimiters());

            Format? format = detector.TryDetect(lines);
            // Without a detected format the lines pass through untouched.
            if(format == null)
                 return lines;

            return lines
                .Skip(format.Value.FirstLineIndex)
                .Take(format.Value.GetLineCount())
                .Select((line, index) => index == format.Value.GetLineCount() - 1 ? line.TrimAfterDelimiter(format.Value.Delimiters)
                    : line);
        }

        internal static string ReduceToString(this IEnumerable<string> items)
        {
            // A -1 index matches no item, so output without a number keeps every line.
            int indexOfExitCode = items.IndexOfLastNumber();
            return string.Join(System.Environment.NewLine,
                    items.Where((item, index) => index != indexOfExitCode));
        }
    }
} 

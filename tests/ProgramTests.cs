/*
 * Runs Program.Main end to end on temporary script files and captures standard output. The tests
 * check the printed text and the exit code for plain output, null output, and JSON or XML blocks
 * mixed with other text.
 */
using System;
using System.IO;
using Xunit;

namespace PowerShellScriptRunner.Tests
{
    public class ProgramTests
    {
        private static (string output, int exitCode) Run(string script)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, script);
            // The previous writer is kept so the finally block can restore it; otherwise later
            // tests would keep writing into this StringWriter.
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                int exitCode = Program.Main(new[] { path });
                // Trimming and converting newlines to "\n" lets the expected strings match on any
                // platform.
                return (output.ToString().Trim().Replace(Environment.NewLine, "\n"), exitCode);
            }
            finally
            {
                Console.SetOut(original);
                File.Delete(path);
            }
        }

        [Fact]
        public void PrintsPlainOutputWithoutTheExitCodeAndReturnsIt()
        {
            // The trailing 7 is left out of the printed text and becomes the exit code.
            Assert.Equal(("one\ntwo", 7), Run("'one'\n'two'\n7\n"));
        }

        [Fact]
        public void SkipsNullOutput()
        {
            Assert.Equal(("a", 4), Run("Write-Output $null\n'a'\n4\n"));
        }

        [Fact]
        public void CutsTheJsonBlockOutOfNoisyOutput()
        {
            // The 'starting' and empty lines are dropped, text after '}' is cut, and the inner
            // line's leading spaces are removed.
            Assert.Equal(("{ \"name\": \"a\",\n\"n\": 2 }", 3),
                Run("'starting'\n''\n'{ \"name\": \"a\",'\n'  \"n\": 2 } tail'\n3\n"));
        }

        [Fact]
        public void CutsTheXmlBlockOutOfNoisyOutput()
        {
            // The 'log' line and the text after '</root>' are removed, leaving only the XML block.
            Assert.Equal(("<root><item>x</item>\n</root>", 2),
                Run("'log'\n'<root><item>x</item>'\n'</root> trailing'\n2\n"));
        }
    }
}

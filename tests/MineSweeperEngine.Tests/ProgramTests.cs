using System;
using System.IO;
using Xunit;

namespace MineSweeperEngine.Tests
{
    /// <summary>
    /// Runs the real Program.Main with Console swapped, so these tests share one collection and
    /// never run in parallel.
    /// </summary>
    [Collection("Console")]
    public class ProgramTests
    {
        private static string[] run(string input, params string[] args)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            try
            {
                typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void gameAgainstBoardProgram()
        {
            string[] won = run("", "4", "3", "0");
            Assert.Equal(13, won.Length);
            Assert.All(won[..12], line => Assert.Matches(@"^\[\d,\d\]$", line));
            Assert.Equal("Succeded!!", won[12]);

            string[] lost = run("", "2", "2", "4");
            Assert.Equal(2, lost.Length);
            Assert.Equal("FAIL", lost[1]);
        }

        [Fact]
        public void provedMineIsMarked()
        {
            // On 2x1 with one mine, a first guess that survives proves the other tile a mine,
            // [0,0] included, so the game is lost only on its first move.
            for (int i = 0; i < 8; i++)
            {
                string[] lines = run("", "2", "1", "1");
                Assert.True(lines.Length == 2 ? lines[1] == "FAIL" : lines[2] == "Succeded!!", string.Join(" ", lines));
            }
        }

        [Fact]
        public void servesEnginesOverTextProtocol()
        {
            Assert.Equal(new[] { "Logic engine", "OK", "OK", "1 0" },
                run("NAME\nINIT 3 1 1\nREVEAL 0 0 0\nMAKEMOVE\n", "logic"));
            Assert.Equal(new[] { "Random engine", "OK", "OK", "1 0" },
                run("NAME\nINIT 2 1 0\nREVEAL 0 0 1\nMAKEMOVE\n", "random"));
            Assert.ThrowsAny<Exception>(() => run("HELLO\n", "logic"));
        }
    }
}

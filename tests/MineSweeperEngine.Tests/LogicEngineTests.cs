/*
 * Starts LogicEngine on tiny boards after one revealed tile, then checks that makeMove reports
 * proved mines as negative points, takes proved safe tiles, and otherwise guesses an unrevealed
 * tile.
 */
using Xunit;

namespace MineSweeperEngine.Tests
{
    public class LogicEngineTests
    {
        private static LogicEngine start(int sizeX, int sizeY, int mines, int x, int y, int result)
        {
            LogicEngine engine = new LogicEngine();
            engine.init(sizeX, sizeY, mines);
            engine.receiveResult(new Point(x, y), result);
            return engine;
        }

        [Fact]
        public void provedMinesAndSafeTiles()
        {
            Assert.Equal(new Point(-1, -1), start(2, 1, 1, 1, 0, 1).makeMove());

            LogicEngine engine = start(3, 1, 1, 0, 0, 1);
            // The 1 at (0,0) has only (1,0) as an unknown neighbour, so that mine comes first as
            // (-2,-1), and then (2,0) is proved safe.
            Assert.Equal(new Point(-2, -1), engine.makeMove());
            Assert.Equal(new Point(2, 0), engine.makeMove());
        }

        [Fact]
        public void guessesWhenNothingIsCertain()
        {
            Point guess = start(3, 3, 1, 1, 1, 1).makeMove();
            Assert.NotEqual(new Point(1, 1), guess);
            Assert.True(guess.x >= 0 && guess.y >= 0);
        }
    }
}

/*
 * Checks MineField.randomize and hasFinished by reading the public field array, where -1 marks a
 * mine and any other cell should hold its count of neighbouring mines.
 */
using Xunit;

namespace MineSweeperEngine.Tests
{
    public class MineFieldTests
    {
        [Fact]
        public void randomizePlacesMinesAndCounts()
        {
            MineField field = new MineField(7, 5);
            field.randomize(10);
            int mines = 0;
            for (int x = 0; x < 7; x++)
            {
                for (int y = 0; y < 5; y++)
                {
                    if (field.field[x, y] == -1)
                    {
                        mines++;
                        continue;
                    }
                    int around = 0;
                    // Counts mines among the up to eight in-bounds neighbours; the centre cell was
                    // already found not to be -1 above, so it never adds to its own count.
                    for (int dx = -1; dx <= 1; dx++)
                        for (int dy = -1; dy <= 1; dy++)
                            if (x + dx >= 0 && x + dx < 7 && y + dy >= 0 && y + dy < 5 && field.field[x + dx, y + dy] == -1)
                                around++;
                    Assert.Equal(around, field.field[x, y]);
                }
            }
            Assert.Equal(10, mines);
        }

        [Fact]
        public void hasFinishedOnceEverySafeTileIsRevealed()
        {
            MineField field = new MineField(2, 2);
            field.randomize(1);
            // A 2x2 board with one mine has three safe tiles, and hasFinished must stay false
            // until the last of them is revealed.
            int left = 3;
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < 2; y++)
                {
                    if (field.field[x, y] == -1)
                        continue;
                    Assert.False(field.hasFinished());
                    field.setRevealed(new Point(x, y));
                    left--;
                }
            }
            Assert.Equal(0, left);
            Assert.True(field.hasFinished());
        }
    }
}

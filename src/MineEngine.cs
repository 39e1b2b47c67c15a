/*
 * Contract every engine follows: init, then alternating makeMove and result reports.
 */
using System;

namespace MineSweeperEngine
{
    abstract class MineEngine
    {
        public abstract Point makeMove();
        public abstract void init(int sizeX, int sizeY, int minesCount);
        public abstract void receiveResult(Point point, int result);
        public abstract void receiveFail();
        public abstract String getName();
    }
}

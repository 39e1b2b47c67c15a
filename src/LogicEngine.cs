/*
 * Chooses minesweeper moves by asking, for each unknown tile next to a revealed number, whether
 * any mine layout that fits every known number puts a mine there, and whether any layout leaves it
 * empty. receiveResult records numbers and grows the fringe, and makeMove runs the search, falling
 * back to a random guess. Each search undoes its trial states, so tiles and fringe are unchanged
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSweeperEngine
{
    class LogicEngine : MineEngine
    {
        /// <summary>
        /// The fixed seed makes the fallback guesses repeat across runs for the same sequence of
        /// calls.
        /// </summary>
        static Random r = new Random(4564);

        int sizeX, sizeY;
        int minesCount;

        int minesFound = 0;
        /// <summary>
        /// A tile set to mine by setMine stays that way and counts against its neighbours' numbers
        /// in every later check.
        /// </summary>
        tileState[,] tiles;
        int[,] numbers;
        /// <summary>
        /// Unrevealed, unmarked tiles next to a revealed tile; only these are assigned by the
        /// search.
        /// </summary>
        SortedSet<Point> fringe;
        List<Point> emptyTiles;

        private List<Point> getNeighbourhood(Point p)
        {
            List<Point> neighbourhood = new List<Point>();
            for (int x = -1; x <= 1; x++)
                for (int y = -1; y <= 1; y++)
                {
                    if (x == 0 && y == 0)
                        continue;
                    if ((p.x + x) >= 0 && (p.x + x) < sizeX && (p.y + y) >= 0 && (p.y + y) < sizeY)
                        neighbourhood.Add(p + new Point(x, y));
                }
            return neighbourhood;
        }

        /// <summary>
        /// inSearch marks a tile assumed empty during the search; isValid counts it neither as a
        /// mine nor as an open slot.
        /// </summary>
        enum tileState { mine, notRevealed, revealed, inSearch };

        private tileState getState(Point p)
        {
            return tiles[p.x, p.y];
        }

        /// <summary>
        /// Takes the fringe Min, tries it as a mine and then as empty, prunes any choice that
        /// breaks a neighbouring number, and recurses on the rest. An empty fringe means every tile
        /// got a consistent value.
        /// </summary>
        private bool existsModel()
        {
            if (fringe.Count == 0)
                return true;

            Point p = fringe.Min;
            fringe.Remove(p);

            bool mineInPoint = false;
            tiles[p.x, p.y] = tileState.mine;
            if (isNeibhourhoodValid(p))
                mineInPoint = existsModel();
            tiles[p.x, p.y] = tileState.notRevealed;

            if (mineInPoint)
            {
                fringe.Add(p);
                return true;
            }
            else
            {
                bool notMineInPoint = false;
                tiles[p.x, p.y] = tileState.inSearch;
                if (isNeibhourhoodValid(p))
                    notMineInPoint = existsModel();
                tiles[p.x, p.y] = tileState.notRevealed;
                fringe.Add(p);
                return notMineInPoint;
            }
        }

        /// <summary>
        /// Non-revealed tiles carry no constraint. For a revealed tile, the mines placed around it
        /// must not exceed its number, and its remaining mines must fit in its unknown neighbours.
        /// </summary>
        private bool isValid(Point center)
        {
            if (tiles[center.x, center.y] != tileState.revealed)
                return true;
            List<Point> neighbourhood = getNeighbourhood(center);
            int notRevealed = 0, mines = 0;
            foreach (Point p in neighbourhood)
            {
                if (tiles[p.x, p.y] == tileState.notRevealed)
                    notRevealed++;
                if (tiles[p.x, p.y] == tileState.mine)
                    mines++;
            }
            if (mines > numbers[center.x, center.y])
            {
                return false;
            }
            // Example: a 2 with one mine neighbour and the rest revealed or inSearch gives 2 - 1 >
            // 0, so it fails.
            if (numbers[center.x, center.y] - mines > notRevealed)
                return false;

            return true;
        }

        private bool isNeibhourhoodValid(Point center)
        {
            foreach (Point p in getNeighbourhood(center))
            {
                if (!isValid(p))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The tile leaves the fringe so that existsModel does not reassign it.
        /// </summary>
        private bool canContainMine(Point point)
        { 
            fringe.Remove(point);
            tiles[point.x, point.y] = tileState.mine;
            bool exitst = false;
            if (isNeibhourhoodValid(point))
                exitst = existsModel();
            tiles[point.x, point.y] = tileState.notRevealed;
            fringe.Add(point);
            return exitst;
        }

        private bool canContainNOTMine(Point point)
        { 
            fringe.Remove(point);
            tiles[point.x, point.y] = tileState.inSearch;
            bool exitst = false;
            if (isNeibhourhoodValid(point))
                exitst = existsModel();
            tiles[point.x, point.y] = tileState.notRevealed;
            fringe.Add(point);
            return exitst;
        }

        private void setMine(Point point)
        {
            fringe.Remove(point);
            emptyTiles.Remove(point);
            tiles[point.x, point.y] = tileState.mine;
        }

        public override Point makeMove()
        {
            // Iterates over a copy because the checks remove and re-add fringe points, and setMine
            // removes one.
            SortedSet<Point> auxList = new SortedSet<Point>(fringe);
            foreach (Point point in auxList)
            {
                // No layout leaves this tile empty, so it must be a mine.
                if (!canContainNOTMine(point))
                {
                    setMine(point);
                    // Coordinates returned as (-x-1, -y-1) tell the caller this is a mine to mark
                    // rather than reveal.
                    return new Point(-point.x-1, -point.y-1);
                }
                // No layout puts a mine here, so it can be revealed.
                if (!canContainMine(point))
                {
                    return point;
                }
            }
            // No tile is forced, so the engine guesses any unknown tile, including tiles off the
            // fringe.
            return emptyTiles[r.Next(emptyTiles.Count)];
        }

        public override void init(int sizeX, int sizeY, int minesCount)
        {
            this.sizeX = sizeX;
            this.sizeY = sizeY;
            this.minesCount = minesCount;
            tiles = new tileState[sizeX, sizeY];
            numbers = new int[sizeX, sizeY];
            fringe = new SortedSet<Point>();
            emptyTiles = new List<Point>();
            for (int x = 0; x < sizeX; x++)
            {
                for (int y = 0; y < sizeY; y++)
                {
                    tiles[x, y] = tileState.notRevealed;
                    emptyTiles.Add(new Point(x, y));
                }
            }
        }

        public override void receiveResult(Point point, int result)
        {
            numbers[point.x, point.y] = result;
            emptyTiles.Remove(point);
            fringe.Remove(point);
            tiles[point.x, point.y] = tileState.revealed;
            List<Point> neighbourhood = getNeighbourhood(point);
            foreach (Point p in neighbourhood)
            {
                // Marked mines are skipped, and SortedSet ignores points that are already present.
                if (tiles[p.x, p.y] == tileState.notRevealed)
                    fringe.Add(p);
            }
        }

        public override void receiveFail()
        {
        }

        public override string getName()
        {
            return "Logic engine";
        }
    }
}

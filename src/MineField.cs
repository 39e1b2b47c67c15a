/*
 * Holds a hidden board. randomize places mines and fills every other cell with its count of
 * adjacent mines, and emptyTiles tracks tiles that are neither mines nor revealed. After
 * randomize, setRevealed drains emptyTiles, and hasFinished reports when every non-mine tile is
 * revealed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MineSweeperEngine
{
    public class MineField
    {
        static Random r = new Random();

        public int sizeX, sizeY;
        /// <summary>
        /// -1 marks a mine; other cells hold 0 to 8 neighbouring mines.
        /// </summary>
        public int[,] field;
        public bool[,] isRevealed;
        List<Point> emptyTiles;
        public int get(Point target)
        {
            return field[target.x, target.y];
        }

        private List<Point> getNeighbourhood(Point p)
        {
            List<Point> neighbourhood = new List<Point>();
            for (int x = -1; x <= 1; x++)
                for (int y = -1; y <= 1; y++)
                {
                    if (x == 0 && y == 0)
                        continue;
                    if ((p.x + x) >= 0 && (p.x + x) < sizeX && (p.y + y) >= 0 && (p.y + y)< sizeY)
                        neighbourhood.Add(p + new Point(x, y));
                }
            return neighbourhood;
        }

        private int getMinesCount(Point center)
        {
            int minesCount = 0;
            
            List<Point> points = getNeighbourhood(center);
            foreach (Point p in points)
            {
                if (field[p.x, p.y] == -1)
                    minesCount++;
            }
            return minesCount;
        }

        /// <summary>
        /// Mines are drawn without replacement from emptyTiles, so the mine count must not exceed
        /// the tile count. Counts are filled only after all mines are placed: a corner cell checks
        /// 3 neighbours and an interior cell checks 8.
        /// </summary>
        public void randomize(int mines)
        {
            for (int i = 0; i < mines; i++)
            {
                Point mineTile = emptyTiles[r.Next(emptyTiles.Count)];
                emptyTiles.Remove(mineTile);
                field[mineTile.x, mineTile.y] = -1;
            }
            for (int i = 0; i < sizeX; i++)
                for (int j = 0; j < sizeY; j++)
                {
                    if (field[i, j] != -1)
                    {
                        field[i, j] = getMinesCount(new Point(i, j));
                    }
                }
        }

        public void setRevealed(Point p)
        {
            // List.Remove matches by Point.Equals, so any Point with the same coordinates removes
            // the stored one.
            emptyTiles.Remove(p);
            isRevealed[p.x, p.y] = true;
        }

        /// <summary>
        /// This becomes true only after randomize has removed the mines and every other tile has
        /// gone through setRevealed.
        /// </summary>
        public bool hasFinished()
        {
            return emptyTiles.Count == 0;
        }

        public MineField(int sizeX, int sizeY)
        {
            this.sizeX = sizeX;
            this.sizeY = sizeY;
            field = new int[sizeX, sizeY];
            emptyTiles = new List<Point>(sizeX * sizeY);
            isRevealed = new bool[sizeX, sizeY];
            for (int x = 0; x < sizeX; x++)
            {
                for (int y = 0; y < sizeY; y++)
                {
                    emptyTiles.Add(new Point(x, y));
                }
            }
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // Each output line is one row across x, and mines print as -1.
            for (int y = 0; y < sizeY; y++)
            {
                for (int x = 0; x < sizeX; x++)
                {
                    result.Append(field[x, y] + " ");
                }
                result.AppendLine();
            }
            return result.ToString();
        }
    }
}

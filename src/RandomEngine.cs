/*
 * Picks a uniformly random tile from those not yet reported revealed; it never marks mines and
 * ignores the numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSweeperEngine
{
    class RandomEngine : MineEngine
    {
        static Random r = new Random();
        int sizeX, sizeY;
        List<Point> emptyTiles;
        public override Point makeMove()
        {
            return emptyTiles[r.Next(emptyTiles.Count)];
        }

        public override void init(int sizeX, int sizeY, int minesCount)
        {
            this.sizeX = sizeX;
            this.sizeY = sizeY;
            emptyTiles = new List<Point>(sizeX * sizeY);
            for (int x = 0; x < sizeX; x++)
            {
                for (int y = 0; y < sizeY; y++)
                {
                    emptyTiles.Add(new Point(x, y));
                }
            }
        }

        public override void receiveResult(Point point, int result)
        {
            // Removal matches by coordinates through Point.Equals, so a fresh Point built from the
            // message removes the stored one.
            emptyTiles.Remove(point);
        }

        public override void receiveFail()
        {
        }

        public override string getName()
        {
            return "Random engine";
        }
    }
}

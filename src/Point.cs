/*
 * Grid coordinate with value equality on x and y, addition for neighbour offsets, and an ordering
 * used by SortedSet.
 */
using System;

namespace MineSweeperEngine
{
    public class Point : IComparable<Point>
    {
        public int x, y;
        public int data;

        public override string ToString()
        {
            return "[" + x + "," + y + "]";
        }

        public override int GetHashCode()
        {
            // Packs the coordinates as 500*x+y, so (2,3) gives 1003.
            return 500 * x + y;
        }

        public override bool Equals(object obj)
        {
            if (obj is Point)
            {
                Point p = (Point)obj;
                return p.x == x && p.y == y;
            }
            return false;
        }

        public static bool operator ==(Point p1, Point p2)
        {
            return p1.x == p2.x && p2.y == p1.y;
        }

        public static bool operator !=(Point p1, Point p2)
        {
            return p1.x != p2.x || p2.y != p1.y;
        }

        public static Point operator +(Point p1, Point p2)
        {
            return new Point(p1.x + p2.x, p1.y + p2.y);
        }

        public Point(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int CompareTo(Point other)
        {
            // Orders by descending hash: comparing (2,3) with (1,7) gives 507 - 1003 < 0, so (2,3)
            // comes first and SortedSet.Min returns the largest 500*x+y.
            return other.GetHashCode() - this.GetHashCode();
        }
    }
}

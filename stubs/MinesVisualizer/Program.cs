// Stand-in for the board program (a visualizer) that src/Program.cs starts as MinesVisualizer.exe:
// it holds the board in the project's own MineField, draws nothing, and answers each command
// (INIT, GET, MARK, REVEAL) with one line on standard output.
using System;
using MineSweeperEngine;

namespace MinesVisualizer
{
    class Program
    {
        static void Main(string[] args)
        {
            MineField field = null;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] msgSplit = line.Split(' ');
                switch (msgSplit[0])
                {
                    case ("INIT"):
                        field = new MineField(int.Parse(msgSplit[1]), int.Parse(msgSplit[2]));
                        field.randomize(int.Parse(msgSplit[3]));
                        Console.WriteLine("OK");
                        break;
                    case ("GET"):
                        Console.WriteLine(field.get(new Point(int.Parse(msgSplit[1]), int.Parse(msgSplit[2]))));
                        break;
                    case ("REVEAL"):
                        field.setRevealed(new Point(int.Parse(msgSplit[1]), int.Parse(msgSplit[2])));
                        Console.WriteLine("OK");
                        break;
                    case ("MARK"):
                        Console.WriteLine("OK");
                        break;
                }
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;

namespace MineSweeperEngine
{
    class Program
    {
        static void Main(string[] args)
        {
            // A single argument, logic or random, serves that engine over the text protocol on
            // standard input and output until the input ends.
            if (args.Length == 1 && (args[0] == "logic" || args[0] == "random"))
            {
                MineEngine served = args[0] == "logic" ? new LogicEngine() : new RandomEngine();
                TextProtocolWrapper wrapper = new TextProtocolWrapper(served);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Console.WriteLine(wrapper.receiveMsg(line));
                }
                return;
            }
            // Defaults are used unless exactly three arguments are given.
            int sizeX = 80;
            int sizeY = 60;
            int minesCount = 900;
            int revealedTiles = 0;
            if (args.Length == 3)
            {
                sizeX = int.Parse(args[0]);
                sizeY = int.Parse(args[1]);
                minesCount = int.Parse(args[2]);
            }

            LogicEngine engine = new LogicEngine();
            engine.init(sizeX, sizeY, minesCount);

            using Process process = new Process();

            process.StartInfo.FileName = "MinesVisualizer.exe";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;

            process.Start();
            // Disposing the process leaves the streams used here open, so they are disposed too,
            // which ends the board program's input and lets it exit.
            using StreamWriter boardInput = process.StandardInput;
            using StreamReader boardOutput = process.StandardOutput;
            process.StandardInput.WriteLine("INIT "+ sizeX + " " + sizeY + " " + minesCount);
            process.StandardOutput.ReadLine();
            // Every tile, mines included, takes one move, so the loop ends after sizeX * sizeY
            // moves unless a failure returns early.
            while (revealedTiles < sizeX * sizeY)
            {
                bool isMine = false;
                Point p = engine.makeMove();
                revealedTiles++;
                Console.WriteLine(p);
                // The engine signals a certain mine as (-x-1, -y-1), so the coordinates are turned
                // back before use.
                if (p.x< 0 || p.y< 0)
                {
                    p = new Point(-p.x-1, -p.y-1);
                    isMine = true;
                }
                process.StandardInput.WriteLine("GET " + p.x + " " + p.y);
                // GET returns the tile value first, -1 for a mine, so the outcome is known before
                // the board is changed.
                string retMsg = process.StandardOutput.ReadLine();
                int result = int.Parse(retMsg);
                if (isMine)
                {
                    process.StandardInput.WriteLine("MARK " + p.x + " " + p.y);
                }
                else
                {
                    process.StandardInput.WriteLine("REVEAL " + p.x + " " + p.y);
                }
                // Reads the reply to MARK or REVEAL so the next GET reply is not read out of step.
                process.StandardOutput.ReadLine();

                // Failure is a reveal that hits a mine or a mark on a tile that is not one.
                if ((result == -1 && !isMine) || (isMine && result != -1))
                {
                    Console.WriteLine("FAIL");
                    engine.receiveFail();
                    return;
                }
                // Marked mines carry no number, so only revealed tiles are passed back.
                if(!isMine)
                    engine.receiveResult(p, result);
            }
            Console.WriteLine("Succeded!!");
        }
    }
}

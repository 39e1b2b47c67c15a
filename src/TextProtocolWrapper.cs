/*
 * Turns space-separated text commands into calls on one engine and returns each reply as a string.
 * NAME gives the name, INIT and REVEAL forward sizes or a revealed number, MAKEMOVE answers "x y",
 * and MINE reports a failure.
 */
using System;

namespace MineSweeperEngine
{
    class TextProtocolWrapper
    {
        MineEngine engine;
        public TextProtocolWrapper(MineEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// Counts the REVEAL messages received since the last INIT.
        /// </summary>
        int revealedTiles = 0;

        public string receiveMsg(string Msg)
        {
            // The line is split on single spaces, so REVEAL expects x, y and the number as words 1
            // to 3.
            string[] msgSplit = Msg.Split(' ');
            switch (msgSplit[0])
            {
                case ("NAME"): return engine.getName();
                case ("INIT"):
                    revealedTiles = 0;
                    engine.init(int.Parse(msgSplit[1]), int.Parse(msgSplit[2]), int.Parse(msgSplit[3]));
                    return "OK";
                case ("REVEAL"):
                    revealedTiles++;
                    engine.receiveResult(new Point(int.Parse(msgSplit[1]), int.Parse(msgSplit[2])), int.Parse(msgSplit[3]));
                    return "OK";
                case ("MAKEMOVE"):
                    Point p = engine.makeMove();
                    // Coordinates pass through unchanged, so LogicEngine's mine marks arrive as
                    // negative values.
                    return p.x + " " + p.y;
                case ("MINE") :
                    engine.receiveFail();
                    return "OK";
            }
            // Any other command, including an empty line, ends in an exception.
            throw new Exception();
        }

        public int getRevealedTiles()
        {
            return revealedTiles;
        } 
    }
}

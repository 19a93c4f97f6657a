using System;
using System.Threading;
namespace pro_snake
{
    /// <summary>
    /// Countdown for the bonus item, run on its own thread.
    /// </summary>
    class redgift
    {
        public int timeUp = 0;

        /// <summary>
        /// Shows a five-second countdown at column 60, row 1, then blanks it and sets timeUp to 1.
        /// The game loop polls timeUp to remove an uneaten gift. Abort from the game stops it early,
        /// leaving timeUp unchanged.
        /// </summary>
        public void red_gift()
        {
        Console.ForegroundColor = ConsoleColor.Red;
        Console.SetCursorPosition(60, 1);
        Console.WriteLine("time : 5");
        Console.SetCursorPosition(0, 0);
        Thread.Sleep(1000);
        Console.ForegroundColor = ConsoleColor.Red;
        Console.SetCursorPosition(60, 1);
        Console.WriteLine("time : 4");
        Console.SetCursorPosition(0, 0);
        Thread.Sleep(1000);
        Console.ForegroundColor = ConsoleColor.Red;
        Console.SetCursorPosition(60, 1);
        Console.WriteLine("time : 3");
        Console.SetCursorPosition(0, 0);
        Thread.Sleep(1000);
        Console.ForegroundColor = ConsoleColor.Red;
        Console.SetCursorPosition(60, 1);
        Console.WriteLine("time : 2");
        Console.SetCursorPosition(0, 0);
        Thread.Sleep(1000);
        Console.ForegroundColor = ConsoleColor.Red;
        Console.SetCursorPosition(60, 1);
        Console.WriteLine("time : 1");
        Console.SetCursorPosition(0, 0);
        Thread.Sleep(1000);
        Console.ForegroundColor = ConsoleColor.Red;
        Console.SetCursorPosition(60, 1);
        Console.WriteLine("         ");
        timeUp = 1;
    }
    }
}

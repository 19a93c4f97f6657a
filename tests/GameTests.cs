using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace pro_snake.Tests
{
    /// <summary>
    /// Plays the built game as a player would: in a pseudo-terminal of 100x30 from util-linux
    /// script, typing keys and reading what the game writes.
    /// </summary>
    public class GameTests
    {
        const string Menu = "Enter speed in ms :";
        const string Over = "Game over!!!!!";
        // The head drawn in either look.
        const string Head = "\x1b\\[\\d+;\\d+H(?:\x1b\\[\\d+m)?[<>^v]";
        // The terminal's title string ends in a BEL too; every other BEL is a beep.
        static int Bells(string text) => Regex.Replace(text, "\x1b\\][^\x07]*\x07", "").Count(c => c == '\x07');

        sealed class Game : IDisposable
        {
            readonly Process script;
            readonly StringBuilder output = new StringBuilder();

            public Game()
            {
                string exe = typeof(Program).Assembly.Location;
                var start = new ProcessStartInfo("script", "-qfec \"stty cols 100 rows 30; exec timeout 300 mono '" + exe + "'\" /dev/null")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                };
                start.EnvironmentVariables["TERM"] = "xterm";
                script = Process.Start(start);
                new Thread(() =>
                {
                    var buffer = new char[4096];
                    string tail = "";
                    int n;
                    while ((n = script.StandardOutput.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (output) output.Append(buffer, 0, n);
                        // Answers the console's cursor position requests as a terminal does.
                        string read = tail + new string(buffer, 0, n);
                        for (int i = Regex.Matches(read, "\x1b\\[6n").Count; i > 0; i--)
                            Send("\x1b[1;1R");
                        tail = read.Substring(Math.Max(0, read.Length - 3));
                    }
                }) { IsBackground = true }.Start();
            }

            public string Text { get { lock (output) return output.ToString(); } }

            public void Send(string keys)
            {
                script.StandardInput.Write(keys);
                script.StandardInput.Flush();
            }

            /// <summary>Waits for the count-th match of pattern and returns it.</summary>
            public Match WaitFor(string pattern, int count = 1, int seconds = 20)
            {
                for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(50))
                {
                    var found = Regex.Matches(Text, pattern);
                    if (found.Count >= count)
                        return found[count - 1];
                }
                throw new TimeoutException("no " + pattern + " in:\n" + Text);
            }

            /// <summary>Answers the menu, each answer followed by Enter.</summary>
            public void Choose(params string[] answers)
            {
                foreach (string answer in answers)
                {
                    Send(answer + "\r");
                    Thread.Sleep(300);
                }
            }

            public void Dispose()
            {
                try { script.Kill(); } catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// The snake as the test steers it, kept in step with the keys sent. It starts at the
        /// game's cell 40,13 and moves and wraps as the easy game does.
        /// </summary>
        sealed class Snake
        {
            public readonly List<(int x, int y)> Trail = new List<(int x, int y)> { (40, 13) };
            public char Dir;
            public (int x, int y) Head => Trail[Trail.Count - 1];

            static (int x, int y) Step((int x, int y) c, char key)
            {
                switch (key)
                {
                    case 'w': return (c.x, c.y - 1 < 2 ? 25 : c.y - 1);
                    case 's': return (c.x, c.y + 1 > 25 ? 2 : c.y + 1);
                    case 'a': return (c.x - 1 < 0 ? 78 : c.x - 1, c.y);
                    default: return (c.x + 1 >= 79 ? 0 : c.x + 1, c.y);
                }
            }

            public void Move(string keys)
            {
                foreach (char key in keys)
                {
                    Trail.Add(Step(Head, key));
                    Dir = key;
                }
            }

            /// <summary>Shortest keys to target around the body and the other item.</summary>
            public string PathTo((int x, int y) target, (int x, int y) avoid, int length)
            {
                // The steps taken before the path may have passed over it already.
                if (Trail.Skip(Trail.Count - 3).Contains(target))
                    return "";
                var blocked = new HashSet<(int x, int y)>(Trail.Skip(Math.Max(0, Trail.Count - length - 1))) { avoid };
                blocked.Remove(target);
                var keys = new Dictionary<(int x, int y), string> { [Head] = "" };
                var queue = new Queue<(int x, int y)>(new[] { Head });
                while (queue.Count > 0)
                {
                    var cell = queue.Dequeue();
                    if (cell.Equals(target))
                        return keys[cell];
                    foreach (char key in "wsad")
                    {
                        var next = Step(cell, key);
                        if (!blocked.Contains(next) && !keys.ContainsKey(next))
                        {
                            keys[next] = keys[cell] + key;
                            queue.Enqueue(next);
                        }
                    }
                }
                throw new InvalidOperationException("no way to " + target);
            }
        }

        /// <summary>Where the count-th item drawn as symbol stands, in game cells.</summary>
        static (int x, int y) Item(Game game, char symbol, int count)
        {
            var drawn = game.WaitFor("\x1b\\[(\\d+);(\\d+)H(?:\x1b\\[\\d+m|\x07)*\\" + symbol, count);
            return (int.Parse(drawn.Groups[2].Value) - 1, int.Parse(drawn.Groups[1].Value) - 1);
        }

        /// <summary>
        /// Steers while the game sleeps for its speed. Mono's console reads a burst of keys into its
        /// own buffer and then reports no key waiting until another arrives, so the burst goes first
        /// and its last key once the game has read the burst's first. After the steps already sent,
        /// the snake takes one step in its direction on waking, one for the burst's first key (that
        /// direction again, or first, a key that goes on in it), one more on waking again, then one
        /// for each key of path, which is worked out after those three.
        /// </summary>
        static void Steer(Game game, Snake snake, Func<string> path, string first = null)
        {
            int moves = snake.Trail.Count - 1;
            game.WaitFor(Head, moves);
            Thread.Sleep(100);
            // Steps the game took while the test was busy go on in the snake's direction.
            for (int drawn; (drawn = Regex.Matches(game.Text, Head).Count) > moves; moves = drawn, Thread.Sleep(100))
                snake.Move(new string(snake.Dir, drawn - moves));
            string dir = snake.Dir.ToString();
            snake.Move(dir + dir + dir);
            string keys = (first ?? dir) + path();
            if (keys.Length == 1)
                keys += dir;
            snake.Move(keys.Substring(1));
            game.Send(keys.Substring(0, keys.Length - 1));
            game.WaitFor(Head, moves + 2);
            Thread.Sleep(100);
            game.Send(keys.Substring(keys.Length - 1));
        }

        /// <summary>Steers to each fruit until nine are eaten, so the snake is ten long.</summary>
        static void EatNineFruits(Game game, Snake snake)
        {
            int eaten;
            while ((eaten = Regex.Matches(game.Text, "Score : [1-9]").Count) < 9)
            {
                var fruit = Item(game, '*', eaten + 1);
                Steer(game, snake, () => snake.PathTo(fruit, (-1, -1), eaten + 1));
                game.WaitFor("Score : " + (eaten + 1));
            }
        }

        /// <summary>Starts an easy game at a step a second, its first step up.</summary>
        static Snake StartEasyGame(Game game, string look, string music)
        {
            game.WaitFor(Menu);
            game.Choose("1000", "0", look, music);
            game.WaitFor("Enter Any direction");
            game.Send("w");
            var snake = new Snake();
            snake.Move("w");
            return snake;
        }

        [Fact]
        public void MenuRejectsOtherNumbersAndText_HardGameEndsAtTheWalls_AKeyReturnsToTheMenu_PlaysMusic()
        {
            using (var game = new Game())
            {
                game.WaitFor(Menu);
                game.Choose("fast", "100", "5", "hard", "1", "3", "x", "0", "2", "no", "0");
                game.WaitFor("Enter Any direction");
                Assert.Equal(7, Regex.Matches(game.Text, "ERROR!!").Count);
                Assert.Equal(2, Regex.Matches(game.Text, Menu).Count);
                foreach (string question in new[] { "Set the difficulty", "Enter your snake mode", "Do you want music" })
                    Assert.Equal(3, Regex.Matches(game.Text, question).Count);
                // Wall corners, rows 3 and 25 and columns 0 and 80, in 1-based terminal terms.
                foreach (string cell in new[] { "4;1", "4;81", "26;1", "26;81", "25;1", "25;81" })
                    Assert.Contains("\x1b[" + cell + "H0", game.Text);
                game.Send("w");
                int over = game.WaitFor(Over).Index;
                Assert.Equal(0, Bells(game.Text.Substring(0, over)));
                // The jingle plays even without music, then a key brings the menu back.
                game.WaitFor(Over + "(?:[^\x07]*\x07){6}");
                game.Send("x");
                game.WaitFor(Menu, 3);
                game.Choose("50", "1", "1", "1");
                int start = game.WaitFor("Enter Any direction", 2).Index;
                // A key that is not a move goes on in the current direction, here into the wall.
                game.Send("d");
                Thread.Sleep(500);
                game.Send(" ");
                over = game.WaitFor(Over, 2).Index;
                Assert.True(Bells(game.Text.Substring(start, over - start)) > 0);
            }
        }

        [Fact]
        public void EasyGameWrapsAtTheEdge_GiftGoesWhenTimeRunsOut_EscapeEnds()
        {
            using (var game = new Game())
            {
                var snake = StartEasyGame(game, "0", "0");
                // Up from row 13 through the top edge: the head is drawn again on row 25.
                Steer(game, snake, () => new string('w', 9));
                game.WaitFor("\x1b\\[26;41H(?:\x1b\\[\\d+m|\x07)*\\^");
                EatNineFruits(game, snake);
                var gift = Item(game, '@', 1);
                game.WaitFor("time : 5");
                game.WaitFor("@[\\s\\S]*\x1b\\[" + (gift.y + 1) + ";" + (gift.x + 1) + "H ", seconds: 10);
                Assert.DoesNotContain(Over, game.Text);
                game.Send("\x1b");
                game.WaitFor(Over);
            }
        }

        [Fact]
        public void FruitAddsOne_GiftAddsThree_RunningIntoItsOwnBodyEndsTheGame()
        {
            using (var game = new Game())
            {
                var snake = StartEasyGame(game, "1", "0");
                EatNineFruits(game, snake);
                var gift = Item(game, '@', 1);
                game.WaitFor("time : 5");
                var fruit = Item(game, '*', 10);
                // A key that is not a move, with the body behind the head, goes on.
                Steer(game, snake, () => snake.PathTo(gift, fruit, 10), " ");
                // The gift counts on the step after the head reaches it.
                game.WaitFor("Score : 12");
                snake.Move(snake.Dir.ToString());
                // Away and back over the cell where the gift was: it is gone and adds nothing.
                string away = snake.Dir == 'w' || snake.Dir == 's' ? (snake.Head.x < 40 ? "d" : "a") : (snake.Head.y < 13 ? "s" : "w");
                Steer(game, snake, () => new string(away[0], 12));
                Steer(game, snake, () => snake.PathTo(gift, fruit, 13));
                game.WaitFor(Head, snake.Trail.Count);
                snake.Move(snake.Dir.ToString());
                Assert.DoesNotContain("Score : 15", game.Text);
                // Round into its own body, three cells behind the head.
                Steer(game, snake, () => snake.PathTo(snake.Trail[snake.Trail.Count - 4], fruit, 13));
                game.WaitFor(Over);
            }
        }
    }
}

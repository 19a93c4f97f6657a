/*
 * Runs a console snake game as an endless series of rounds: each round reads the speed,
 * difficulty, drawing mode and music choice from a menu, then moves the head one cell per key
 * press or per sleep of the chosen delay. Easy mode wraps the head around the window edges; hard
 * mode draws a border of 0 characters and ends the round when the head reaches it. Body cells live
 * in two parallel arrays that shift one place each step, scores or screen draws the new head, and
 * the cell that drops off the end is blanked. A redgift object runs on a separate thread as a
 * five-second countdown for a bonus gift and reports expiry through its timeUp field, while an
 * optional background thread loops a beep tune. Game over plays a short beep phrase, waits for a
 * key and starts the menu again.
 */
using System;
using System.Threading;
namespace pro_snake
{
    /// <summary>
    /// Holds Main and the two head-drawing helpers. All game state is kept in Main's locals rather
    /// than fields, so each round starts from fresh values.
    /// </summary>
    class Program
    {
        
       /// <summary>
       /// The body runs forever. A game leaves its movement loop either by Escape or by jumping to
       /// the label GameOver. Wall hits in hard mode and running into its own body both take the
       /// jump.
       /// </summary>
       static void Main(string[] args)
        {
            // Each pass is one round. Everything it uses is declared inside the body, so score,
            // arrays and both threads are new every round. Reaching the GameOver label at the end
            // of the body leads straight back here to the menu.
            while (true)
            {
                // Mono's terminal console refuses a resize; the game then keeps the terminal's own size.
                try
                {
                    Console.WindowHeight = 20;
                    Console.WindowWidth = 50;
                }
                catch (NotSupportedException) { }
                // These colours apply to all text written afterwards, and the Clear below fills
                // the whole window with the white background.
                Console.Title = "Snake";
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.Black;
                // The tune thread has no exit condition of its own. Each Beep call blocks this
                // thread for its duration in milliseconds, so the beeps and Sleeps together set
                // the rhythm. It is started only when music is 1.
                Thread song = new Thread(() =>
                {
                    while (true)
                    {
                        Console.Beep(659, 125);Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(523, 125); Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(784, 125); Thread.Sleep(375); Console.Beep(392, 125); Thread.Sleep(375); Console.Beep(523, 125); Thread.Sleep(250); Console.Beep(392, 125); Thread.Sleep(250); Console.Beep(330, 125); Thread.Sleep(250); Console.Beep(440, 125); Thread.Sleep(125); Console.Beep(494, 125); Thread.Sleep(125); Console.Beep(466, 125); Thread.Sleep(42); Console.Beep(440, 125); Thread.Sleep(125); Console.Beep(392, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(784, 125); Thread.Sleep(125); Console.Beep(880, 125); Thread.Sleep(125); Console.Beep(698, 125); Console.Beep(784, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(523, 125); Thread.Sleep(125); Console.Beep(587, 125); Console.Beep(494, 125); Thread.Sleep(125); Console.Beep(523, 125); Thread.Sleep(250); Console.Beep(392, 125); Thread.Sleep(250); Console.Beep(330, 125); Thread.Sleep(250); Console.Beep(440, 125); Thread.Sleep(125); Console.Beep(494, 125); Thread.Sleep(125); Console.Beep(466, 125); Thread.Sleep(42); Console.Beep(440, 125); Thread.Sleep(125); Console.Beep(392, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(784, 125); Thread.Sleep(125); Console.Beep(880, 125); Thread.Sleep(125); Console.Beep(698, 125); Console.Beep(784, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(523, 125); Thread.Sleep(125); Console.Beep(587, 125); Console.Beep(494, 125); Thread.Sleep(375); Console.Beep(784, 125); Console.Beep(740, 125); Console.Beep(698, 125); Thread.Sleep(42); Console.Beep(622, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(415, 125); Console.Beep(440, 125); Console.Beep(523, 125); Thread.Sleep(125); Console.Beep(440, 125); Console.Beep(523, 125); Console.Beep(587, 125); Thread.Sleep(250); Console.Beep(784, 125); Console.Beep(740, 125); Console.Beep(698, 125); Thread.Sleep(42); Console.Beep(622, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(698, 125); Thread.Sleep(125); Console.Beep(698, 125); Console.Beep(698, 125); Thread.Sleep(625); Console.Beep(784, 125); Console.Beep(740, 125); Console.Beep(698, 125); Thread.Sleep(42); Console.Beep(622, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(415, 125); Console.Beep(440, 125); Console.Beep(523, 125); Thread.Sleep(125); Console.Beep(440, 125); Console.Beep(523, 125); Console.Beep(587, 125); Thread.Sleep(250); Console.Beep(622, 125); Thread.Sleep(250); Console.Beep(587, 125); Thread.Sleep(250); Console.Beep(523, 125); Thread.Sleep(1125); Console.Beep(784, 125); Console.Beep(740, 125); Console.Beep(698, 125); Thread.Sleep(42); Console.Beep(622, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(415, 125); Console.Beep(440, 125); Console.Beep(523, 125); Thread.Sleep(125); Console.Beep(440, 125); Console.Beep(523, 125); Console.Beep(587, 125); Thread.Sleep(250); Console.Beep(784, 125); Console.Beep(740, 125); Console.Beep(698, 125); Thread.Sleep(42); Console.Beep(622, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(698, 125); Thread.Sleep(125); Console.Beep(698, 125); Console.Beep(698, 125); Thread.Sleep(625); Console.Beep(784, 125); Console.Beep(740, 125); Console.Beep(698, 125); Thread.Sleep(42); Console.Beep(622, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(415, 125); Console.Beep(440, 125); Console.Beep(523, 125); Thread.Sleep(125); Console.Beep(440, 125); Console.Beep(523, 125); Console.Beep(587, 125); Thread.Sleep(250); Console.Beep(622, 125); Thread.Sleep(250); Console.Beep(587, 125); Thread.Sleep(250); Console.Beep(523, 125);
                    }
                });
                // The gift object is shared by every game. Its timeUp field is the flag the countdown
                // thread sets when time runs out, and the movement loop polls it.
                redgift gift = new redgift();
                // A Thread can be started only once. After a gift is eaten or expires, the code
                // therefore replaces countdown with a new Thread over the same gift object, so the
                // next gift can start a new countdown.
                Thread countdown = new Thread(gift.red_gift);
                // As a background thread, the tune does not keep the process alive once Main ends.
                song.IsBackground = true;
                Console.Clear();
                Console.WriteLine("");
                Console.WriteLine("");
                Console.WriteLine("                         Welcome");
                Console.WriteLine("");
                Console.WriteLine("                        Menu Game ");
                Console.WriteLine("");
            // The label sits below the banner, so a bad entry reprints only this prompt and not
            // the welcome text.
            Speed:
                Console.WriteLine("Enter speed in ms :");
                // Text that is not a number prints ERROR!! and asks again. The value is the
                // Thread.Sleep delay per step when no key is waiting; lower means faster.
                int speed;
                // The only check is that the text parses as an int; the range is not checked here.
                // A value of 0 makes the snake step as fast as the loop can run.
                if (!int.TryParse(Console.ReadLine(), out speed))
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("ERROR!!");
                    Console.ForegroundColor = ConsoleColor.Black;
                    goto Speed;
                }
                bool hard;
                int d;
        // Only 0 or 1 is accepted. Any other number, or text that is not a number, loops back here.
        Difficulty:
                Console.WriteLine("Set the difficulty : 0 ) Easy       1 ) Hard");
                if (!int.TryParse(Console.ReadLine(), out d))
                    d = -1;
                if (d == 0)
                {
                    hard = false;
                }
                else if (d == 1)
                {
                    hard = true;

                }
                else
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("ERROR!!");
                    Console.ForegroundColor = ConsoleColor.Black;
                    goto Difficulty;
                }
                bool blocks;
                int s;
                // The prompt prints a sample of each drawing mode: mode 0 as a row of differently
                // coloured > heads, and mode 1 as blue blocks behind a red head. These match what
                // scores and screen draw during play.
                Look: Console.ForegroundColor = ConsoleColor.Black;
                Console.Write("Enter your snake mode :  0) ");
                Console.ForegroundColor = ConsoleColor.Blue; Console.Write(">");
                Console.ForegroundColor = ConsoleColor.Yellow; Console.Write(">");
                Console.ForegroundColor = ConsoleColor.Green; Console.Write(">");
                Console.ForegroundColor = ConsoleColor.Gray; Console.Write(">");
                Console.ForegroundColor = ConsoleColor.Red; Console.Write(">");
                Console.ForegroundColor = ConsoleColor.Black; Console.Write("      1) ");
                Console.ForegroundColor = ConsoleColor.Blue; Console.Write("█████");
                Console.ForegroundColor = ConsoleColor.Red; Console.Write(">\n");
                Console.ForegroundColor = ConsoleColor.Black;
                // s 0 gives blocks false, which draws with scores. s 1 gives blocks true, which
                // draws with screen.
                if (!int.TryParse(Console.ReadLine(), out s))
                    s = -1;
                if (s == 0)
                {
                    blocks = false;

                }
                else if (s == 1)
                {

                    blocks = true;
                }
                else
                {
                    // This error path leaves the colour red, but the Look label sets black again
                    // before it reprints the prompt.
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("ERROR!!");
                    goto Look;
                }
            Music:
                Console.WriteLine("Do you want music ?           0)NO         1)YES");
                int music;
                // Only 0 or 1 passes. The value decides whether song is started once the round
                // begins.
                if (!int.TryParse(Console.ReadLine(), out music))
                    music = -1;
                if (music != 1 && music != 0)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("ERROR!!");
                    Console.ForegroundColor = ConsoleColor.Black;
                    goto Music;
                }
                Console.Clear();

                if (!hard)
                {
                    try
                    {
                        // The easy field uses columns 0 to 78 and rows 2 to 25. Rows 0 and 1 stay
                        // free for the score line.
                        Console.WindowHeight = 26;
                        Console.WindowWidth = 79;
                    }
                    catch (NotSupportedException) { }
                    // dir holds the last move as 8 up, 2 down, 4 left, 6 right, and 0 before the
                    // first move. score starts at 1 and is also the snake length, so the displayed
                    // score is score - 1. colour is the counter passed to scores.
                    int dir = 0, score = 1, colour = 5;


                    Console.SetCursorPosition(35, 13);
                    Console.WriteLine("Enter Any direction or use W S A D");
                    // The key read here is also the first move. If it is not a direction, the
                    // default case repeats dir, which is still 0, and the snake goes right.
                    ConsoleKeyInfo ch = Console.ReadKey();
                    Console.Clear();

                    Random rnd = new Random();
                    // Random.Next excludes its upper bound, so the first fruit lands in columns 2
                    // to 77 and rows 3 to 22.
                    int fruitx = rnd.Next(2, 78);
                    int fruity = rnd.Next(3, 23);
                    Console.SetCursorPosition(30, 1);
                    Console.WriteLine("Score : 0");
                    Console.SetCursorPosition(fruitx, fruity);
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.Write("*");
                    // The body is held as parallel x/y arrays with the head at index 0. score
                    // indexes position score, so the arrays hold one cell for each cell of the
                    // window, more than the snake can fill.
                    int[] posey = new int[79 * 26];
                    int[] posex = new int[79 * 26];
                    // song is started only at this point. Toggling music with O later in the round
                    // does not reach this code again.
                    if (music == 1)
                    {
                        song.Start();
                    }
                    else if (music == 0)
                    {
                        song.Abort();
                    }

                    // The head starts near the middle of the window.
                    int x = 40;
                    int y = 13;
                    // create arms the gift. Because score starts at 1, the first gift appears when
                    // score reaches 10, which is shown as 9.
                    int create = 1;
                    // 100 is outside the window, so no head position can match the gift before the
                    // first one is placed.
                    int giftx = 100;
                    int gifty = 100;

                    // ch keeps the last key read, so the same case runs again on every step until
                    // a new key arrives. Escape ends the loop, and control then falls through to
                    // GameOver, so quitting shows the same end screen as a crash.
                    while (ch.Key != ConsoleKey.Escape)
                    {

                        // A key for the opposite direction is refused by jumping to the opposite
                        // case, which keeps the current motion. Example: while moving down (dir
                        // 2), Up fails its dir != 2 test and jumps to DownArrow; that case passes
                        // dir != 8 and does y++, so the snake keeps going down.
                        switch (ch.Key)
                        {
                            case ConsoleKey.UpArrow:
                                if (dir != 2)
                                {
                                    y--;
                                    // Leaving the top of the field wraps the head to row 25. Rows
                                    // 0 and 1 hold the score and are never used as head positions.
                                    if (y < 2)
                                        y = 25;
                                    dir = 8;
                                    break;
                                }
                                goto case ConsoleKey.DownArrow;
                            case ConsoleKey.W:
                                if (dir != 2)
                                {
                                    y--;
                                    if (y < 2)
                                        y = 25;
                                    dir = 8;
                                    break;
                                }
                                goto case ConsoleKey.DownArrow;
                            case ConsoleKey.DownArrow:
                                if (dir != 8)
                                {
                                    y++;
                                    // Going past row 25 wraps the head back to row 2, the first
                                    // field row.
                                    if (y > 25)
                                        y = 2;
                                    dir = 2;
                                    break;
                                }
                                goto case ConsoleKey.UpArrow;
                            case ConsoleKey.S:
                                if (dir != 8)
                                {
                                    y++;
                                    if (y > 25)
                                        y = 2;
                                    dir = 2;
                                    break;
                                }
                                goto case ConsoleKey.UpArrow;
                            case ConsoleKey.LeftArrow:
                                if (dir != 6)
                                {
                                    x--;
                                    // Wraps the left edge to column 78. The right edge wraps to
                                    // column 0 on reaching 79, so column 79 is never used as a
                                    // head position.
                                    if (x < 0)
                                        x = 78;
                                    dir = 4;
                                    break;
                                }
                                goto case ConsoleKey.RightArrow;
                            case ConsoleKey.A:
                                if (dir != 6)
                                {
                                    x--;
                                    if (x < 0)
                                        x = 78;
                                    dir = 4;
                                    break;
                                }
                                goto case ConsoleKey.RightArrow;
                            case ConsoleKey.RightArrow:
                                if (dir != 4)
                                {
                                    x++;
                                    if (x >= 79)
                                        x = 0;
                                    dir = 6;
                                    break;
                                }
                                goto case ConsoleKey.LeftArrow;
                            case ConsoleKey.D:
                                if (dir != 4)
                                {
                                    x++;
                                    if (x >= 79)
                                        x = 0;
                                    dir = 6;
                                    break;
                                }
                                goto case ConsoleKey.LeftArrow;
                            // O toggles the music setting value only; the music thread is not
                            // started or stopped here. It then repeats the current direction, as
                            // any other key but Escape does, and an unset dir of 0 falls to Right.
                            case ConsoleKey.O:
                                {
                                    // (music + 1) % 2 flips the value: 1 becomes 0 and 0 becomes
                                    // 1.
                                    music = (music + 1) % 2;
                                    goto default;
                                }
                            default:
                                {
                                    if (dir == 4)
                                        goto case ConsoleKey.LeftArrow;
                                    if (dir == 8)
                                        goto case ConsoleKey.UpArrow;
                                    if (dir == 2)
                                        goto case ConsoleKey.DownArrow;
                                    goto case ConsoleKey.RightArrow;


                                }



                        }
                        Console.SetCursorPosition(x, y);

                        // Raising score lengthens the snake. The shift copies one more index, and
                        // the blank at the end of the step moves to the new index score, which
                        // leaves the old tail cell drawn.
                        if ((x == fruitx) && (y == fruity))
                        {
                            score += 1;
                        // A new spot is drawn until it misses every body cell from index 0 to
                        // score - 1. Rows start at 5 here, not 3 as for the first fruit.
                        PlaceFruit:
                            fruitx = rnd.Next(2, 78);
                            fruity = rnd.Next(5, 23);
                            int i;

                            for (i = 0; i < score; i++)
                            {
                                if (posex[i] == fruitx && posey[i] == fruity)
                                    goto PlaceFruit;
                            }
                            // The spot is also rejected if its column is one to the right of the
                            // cell at index score, or if its row is one above or below that cell.
                            // Example: if that cell is (10, 8), any fruitx of 11 or fruity of 7 or
                            // 9 forces a new draw.
                            if (!(posex[score] + 1 != fruitx && posey[score] - 1 != fruity) || posey[score] + 1 == fruity)
                                goto PlaceFruit;
                            Console.ForegroundColor = ConsoleColor.Green;
                            Console.SetCursorPosition(fruitx, fruity);
                            Console.Write("*");
                            Console.ForegroundColor = ConsoleColor.Black;
                            Console.SetCursorPosition(30, 1);
                            // score counts the head cell, so the displayed value is one less.
                            Console.WriteLine("Score : " + (score - 1));
                            // Rearms the gift halfway between multiples of 10. Example: after a
                            // gift expires at score 11, create stays 0 until a fruit brings score
                            // to 15; the next gift then appears at 20.
                            if (score % 10 == 5)
                                create = 1;


                        }


                        // create is cleared first so the gift is spawned once per arming. The
                        // countdown thread starts here, and it must be a fresh, unstarted Thread at
                        // this point.
                        if (score % 10 == 0 && create == 1)
                        {
                            create = 0;
                        PlaceGift:
                            giftx = rnd.Next(2, 78);
                            gifty = rnd.Next(5, 23);
                            // The gift also avoids the current fruit cell, then follows the same
                            // body and tail-neighbour rules as the fruit.
                            if (giftx == fruitx && gifty == fruity)
                                goto PlaceGift;
                            int i;
                            for (i = 0; i < score; i++)
                            {
                                if (posex[i] == giftx && posey[i] == gifty)
                                    goto PlaceGift;
                            }
                            if (!(posex[score] + 1 != giftx && posey[score] - 1 != gifty) || posey[score] + 1 == gifty)
                                goto PlaceGift;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.SetCursorPosition(giftx, gifty);
                            Console.Write("@");
                            countdown.Start();

                        }
                        // posex[0] is updated only further down, so here it still holds the head
                        // from the previous step. The gift therefore counts on the step after the
                        // head reaches it.
                        if (posex[0] == giftx && posey[0] == gifty)
                        {

                            Console.SetCursorPosition(giftx, gifty);
                            Console.Write("");
                            // Row 0 is above every head position in both modes, so (0, 0) cannot
                            // match the head again until a new gift is placed.
                            giftx = 0;
                            gifty = 0;

                            // A gift is worth 3 points, and because score is also the length, it
                            // adds 3 body cells. create is set to 1 again, so the gift can come
                            // back at the next multiple of 10.
                            score += 3;
                            create = 1;
                            Console.ForegroundColor = ConsoleColor.Black;
                            Console.SetCursorPosition(30, 1);
                            Console.Write("Score : " + (score - 1));
                            countdown.Abort();
                            countdown = new Thread(gift.red_gift);
                            // Blanks the countdown text that red_gift writes at column 60, row 1,
                            // because an aborted countdown does not clear it.
                            Console.SetCursorPosition(60, 1);
                            Console.Write("         ");

                        }
                        else if (gift.timeUp == 1)
                        {
                            // Expiry path. It erases the @, resets timeUp so the next countdown
                            // starts from 0, and leaves create at 0, so no gift appears until
                            // score passes a value ending in 5 and then one ending in 0.
                            Console.SetCursorPosition(giftx, gifty);
                            Console.Write(" ");
                            giftx = 0;
                            gifty = 0;
                            countdown.Abort();
                            countdown = new Thread(gift.red_gift);
                            gift.timeUp = 0;
                            create = 0;
                        }

                        // The new head goes into index 0 only after the gift check, so that check
                        // compared against the previous step's head.
                        posex[0] = x;
                        posey[0] = y;
                        int part;
                        // Checks the new head against indices 1 to score - 1. Index score is
                        // skipped because that cell was blanked at the end of the previous step.
                        for (part = 1; part < score; part++)
                        {
                            if ((x == posex[part]) && (y == posey[part]))
                            {
                                goto GameOver;

                            }
                        }
                        // In mode 0 only the head is drawn each step; earlier head symbols stay on
                        // screen as the body until their cell is blanked. In mode 1, screen also
                        // turns the previous head into a block.
                        if (blocks)
                            screen(posex, posey, dir, score);
                        else
                            colour = scores(posex, posey, colour, dir);
                        Console.SetCursorPosition(0, 0);
                        // Moves every cell one index toward the tail. Example with score 3: [3]
                        // takes [2], [2] takes [1], and [1] takes [0]; index 0 is overwritten by
                        // the next head.
                        for (int i = score; i > 0; i--)
                        {
                            posey[i] = posey[i - 1];
                            posex[i] = posex[i - 1];

                        }
                        // A waiting key is read instead of sleeping, so pressing keys makes the
                        // snake step faster than speed. ReadKey echoes the key at the cursor,
                        // which was parked at the top-left corner, outside the field.
                        if (Console.KeyAvailable)
                            ch = Console.ReadKey();
                        else
                            Thread.Sleep(speed);

                        // After the shift, index score holds the cell that has just left the body,
                        // and writing a space erases it.
                        Console.SetCursorPosition(posex[score], posey[score]);
                        Console.Write(" ");
                        Console.SetCursorPosition(0, 0);

                    }
                }
                else
                {
                    try
                    {
                        // The hard window is two columns wider, which makes room for border
                        // columns 0 and 80 around the same 79 playing columns.
                        Console.WindowHeight = 26;
                        Console.WindowWidth = 81;
                    }
                    catch (NotSupportedException) { }
                    int create = 1;
                    int colour = 5;
                    // Border rows 3 and 25 span every column, and border columns 0 and 80 cover
                    // rows 3 to 24. The snake can therefore use columns 1 to 79 and rows 4 to 24.
                    for (int i = 0; i < 81; i++)
                    {
                        Console.SetCursorPosition(i, 3);
                        Console.Write("0");
                        Console.SetCursorPosition(i, 25);
                        Console.Write("0");
                    }
                    for (int i = 3; i < 25; i++)
                    {
                        Console.SetCursorPosition(0, i);
                        Console.Write("0");
                        Console.SetCursorPosition(80, i);
                        Console.Write("0");
                    }

                    int dir = 0, score = 1;
                    Console.SetCursorPosition(35, 13);
                    Console.WriteLine("Enter Any direction or use W S A D");
                    // The WriteLine above leaves the cursor at column 0 of row 14, on the left
                    // border, so ReadKey echoes the pressed key there.
                    ConsoleKeyInfo ch = Console.ReadKey();

                    // Blanks the prompt line, then puts back the border 0 at (0, 14) that the
                    // echoed key overwrote.
                    Console.SetCursorPosition(35, 13);
                    Console.WriteLine("                                  ");
                    Console.SetCursorPosition(0, 14);
                    Console.WriteLine("0");




                    Random rnd = new Random();
                    // Fruit is placed in columns 2 to 77 and rows 5 to 22, which is always inside
                    // the border.
                    int fruitx = rnd.Next(2, 78);
                    int fruity = rnd.Next(5, 23);
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(fruitx, fruity);
                    Console.Write("*");
                    Console.ForegroundColor = ConsoleColor.Black;
                    Console.SetCursorPosition(30, 1);
                    Console.WriteLine("Score : 0");
                    int[] posey = new int[81 * 26];
                    int[] posex = new int[81 * 26];
                    int x = 40, y = 13;
                    int giftx = 100, gifty = 100;
                    if (music == 1)
                    {
                        song.Start();
                    }
                    else if (music == 0)
                    {
                        song.Abort();
                    }

                    // Same step loop as easy mode, except that leaving the field ends the round
                    // instead of wrapping.
                    while (ch.Key != ConsoleKey.Escape)
                    {
                        switch (ch.Key)
                        {
                            case ConsoleKey.UpArrow:
                                if (dir != 2)
                                {
                                    y--;
                                    // Row 3 is the top border, so the head dies on reaching it.
                                    // The down, left and right cases test rows 25, column 0 and
                                    // column 80 in the same way.
                                    if (y < 4)
                                        goto GameOver;
                                    dir = 8;
                                    break;
                                }
                                goto case ConsoleKey.DownArrow;
                            case ConsoleKey.W:
                                if (dir != 2)
                                {
                                    y--;
                                    if (y < 4)
                                        goto GameOver;
                                    dir = 8;
                                    break;
                                }
                                goto case ConsoleKey.DownArrow;
                            case ConsoleKey.DownArrow:
                                if (dir != 8)
                                {
                                    y++;
                                    if (y > 24)
                                        goto GameOver;
                                    dir = 2;
                                    break;
                                }
                                goto case ConsoleKey.UpArrow;
                            case ConsoleKey.S:
                                if (dir != 8)
                                {
                                    y++;
                                    if (y > 24)
                                        goto GameOver;
                                    dir = 2;
                                    break;
                                }
                                goto case ConsoleKey.UpArrow;
                            case ConsoleKey.LeftArrow:
                                if (dir != 6)
                                {
                                    x--;
                                    if (x < 1)
                                    {
                                        goto GameOver;
                                    }
                                    dir = 4;
                                    break;
                                }
                                goto case ConsoleKey.RightArrow;
                            case ConsoleKey.A:
                                if (dir != 6)
                                {
                                    x--;
                                    if (x < 1)
                                        goto GameOver;
                                    dir = 4;
                                    break;
                                }
                                goto case ConsoleKey.RightArrow;
                            case ConsoleKey.RightArrow:
                                if (dir != 4)
                                {
                                    x++;
                                    if (x > 79)
                                        goto GameOver;
                                    dir = 6;
                                    break;
                                }
                                goto case ConsoleKey.LeftArrow;
                            case ConsoleKey.D:
                                if (dir != 4)
                                {
                                    x++;
                                    if (x > 79)
                                        goto GameOver;
                                    dir = 6;
                                    break;
                                }
                                goto case ConsoleKey.LeftArrow;
                            // Unlike easy mode, O here does not touch the music setting; it only
                            // repeats the current move, as any other key but Escape does.
                            case ConsoleKey.O:
                            default:
                                {
                                    if (dir == 4)
                                        goto case ConsoleKey.LeftArrow;
                                    if (dir == 8)
                                        goto case ConsoleKey.UpArrow;
                                    if (dir == 2)
                                        goto case ConsoleKey.DownArrow;
                                    goto case ConsoleKey.RightArrow;
                                }

                        }
                        Console.SetCursorPosition(x, y);

                        // Fruit, gift and expiry handling below works as in easy mode.
                        if ((x == fruitx) && (y == fruity))
                        {
                            score++;
                            PlaceFruit: fruitx = rnd.Next(2, 78);
                            fruity = rnd.Next(5, 23);
                            for (int i = 0; i < score; i++)
                            {
                                if (posex[i] == fruitx && posey[i] == fruity)
                                    goto PlaceFruit;
                            }
                            if (!(posex[score] + 1 != fruitx && posey[score] - 1 != fruity) || posey[score] + 1 == fruity)
                                goto PlaceFruit;
                            Console.ForegroundColor = ConsoleColor.Green;
                            Console.SetCursorPosition(fruitx, fruity);
                            Console.Write("*");
                            Console.ForegroundColor = ConsoleColor.Black;
                            Console.SetCursorPosition(30, 1);
                            Console.WriteLine("Score : " + (score - 1));
                            if (score % 10 == 5)
                                create = 1;


                        }
                        if (score % 10 == 0 && create == 1)
                        {
                            create = 0;
                        PlaceGift: giftx = rnd.Next(2, 78);
                            gifty = rnd.Next(5, 23);
                            if (giftx == fruitx && gifty == fruity)
                                goto PlaceGift;
                            for (int i = 0; i < score; i++)
                            {
                                if (posex[i] == giftx && posey[i] == gifty)
                                    goto PlaceGift;
                            }
                            if (!(posex[score] + 1 != giftx && posey[score] - 1 != gifty) || posey[score] + 1 == gifty)
                                goto PlaceGift;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.SetCursorPosition(giftx, gifty);
                            Console.Write("@");
                            countdown.Start();


                        }
                        if (posex[0] == giftx && posey[0] == gifty)
                        {

                            Console.SetCursorPosition(giftx, gifty);
                            Console.Write("");
                            giftx = 0;
                            gifty = 0;

                            score += 3;
                            create = 1;
                            Console.ForegroundColor = ConsoleColor.Black;
                            Console.SetCursorPosition(30, 1);
                            Console.Write("Score : " + (score - 1));
                            countdown.Abort();
                            countdown = new Thread(gift.red_gift);
                            Console.SetCursorPosition(60, 1);
                            Console.Write("         ");

                        }
                        else if (gift.timeUp == 1)
                        {
                            Console.SetCursorPosition(giftx, gifty);
                            Console.Write(" ");
                            giftx = 0;
                            gifty = 0;
                            countdown.Abort();
                            countdown = new Thread(gift.red_gift);
                            gift.timeUp = 0;
                            create = 0;
                        }

                        posex[0] = x;
                        posey[0] = y;
                        // Same self-collision rule as easy mode: indices 1 to score - 1 are
                        // checked, and the cell blanked last step is skipped.
                        for (int i = 1; i < score; i++)
                        {
                            if (x == posex[i] && y == posey[i])
                            {
                                goto GameOver;
                            }
                        }

                        if (blocks)
                        {
                            screen(posex, posey, dir, score);
                        }
                        else
                        {
                            colour = scores(posex, posey, colour, dir);
                        }
                        // Writing the space leaves the cursor in row 1, above the top border, so a
                        // key echoed by the ReadKey below lands outside the field.
                        Console.SetCursorPosition(79, 1);
                        Console.Write(" ");
                        for (int i = score; i > 0; i--)
                        {
                            posey[i] = posey[i - 1];
                            posex[i] = posex[i - 1];

                        }
                        if (Console.KeyAvailable)
                            ch = Console.ReadKey();
                        else
                            Thread.Sleep(speed);

                        Console.SetCursorPosition(posex[score], posey[score]);
                        Console.Write(" ");

                        // Also blanks column 79 of row 0, above the score line.
                        Console.SetCursorPosition(79, 0);
                        Console.Write(" ");

                    }
                }
            // Reached from a self-collision in either mode, from a wall hit in hard mode, and by
            // falling through after Escape ends either loop.
            GameOver:
                Console.ForegroundColor = ConsoleColor.Black;
                Console.SetCursorPosition(35, 17);
                Console.WriteLine("Game over!!!!!");
                Console.SetCursorPosition(35, 18);
                Console.WriteLine("Enter any key to repeat");
                song.Abort();
                // Beep blocks, so this phrase plays to the end before ReadKey starts waiting.
                Console.Beep(659, 125); Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(659, 125); Thread.Sleep(167); Console.Beep(523, 125); Console.Beep(659, 125); Thread.Sleep(125); Console.Beep(784, 125);
                // Any key clears the screen, and the outer loop then shows the menu again for a
                // new round.
                Console.ReadKey();
                Console.Clear();
                
            }
        }
        /// <summary>
        /// Draws the head for mode 0 in one of five colours chosen by colour % 5, as an arrow for
        /// direction dir. It returns colour + 1, so the caller's counter cycles red, gray, green,
        /// yellow, blue. A dir other than 6, 4 or 8 draws "v".
        /// </summary>
        internal static int scores(int[] posex, int[] posey, int colour, int dir)
        {
            // Only the head cell at index 0 is drawn. The body is whatever earlier heads are still
            // on screen.
            Console.SetCursorPosition(posex[0], posey[0]);


            // Worked example: Main starts colour at 5, so 5 % 5 is 0 and the head is red and 6 is
            // returned. On the next step 6 % 5 is 1, which gives gray.
            if (colour % 5 == 0)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                colour++;

            }
            else if (colour % 5 == 1)
            {
                Console.ForegroundColor = ConsoleColor.Gray;
                colour++;

            }
            else if (colour % 5 == 2)
            {
                Console.ForegroundColor = ConsoleColor.Green;
                colour++;

            }
            else if (colour % 5 == 3)
            {
                Console.ForegroundColor = ConsoleColor.Yellow;
                colour++;

            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Blue;
                colour++;


            }



            if (dir == 6) Console.Write(">");
            else if (dir == 4) Console.Write("<");
            else if (dir == 8) Console.Write("^");
            else Console.Write("v");
            return colour;



        }
        /// <summary>
        /// Draws the head for mode 1 as a red arrow for direction dir. If the snake is longer than
        /// one cell, the cell at index 1 gets a blue block. length is the snake length.
        /// </summary>
        internal static void screen(int[] posex, int[] posey, int dir, int length)
        {
            // The head is drawn red on every step.
            Console.ForegroundColor = ConsoleColor.Red;
            Console.SetCursorPosition(posex[0], posey[0]);
            if (dir == 6) Console.Write(">");
            else if (dir == 4) Console.Write("<");
            else if (dir == 8) Console.Write("^");
            else Console.Write("v");
            // The caller shifts the arrays only after drawing, so index 1 still holds the previous
            // head here. Painting a blue block over it turns last step's arrow into a body cell.
            Console.SetCursorPosition(posex[1], posey[1]);
            if (length > 1)
            {
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.Write("█");
            }
        }
    }


}

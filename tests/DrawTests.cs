/*
 * Tests that drawing methods write the expected text by sending Console.Out to a StringWriter
 * while each one runs. The assertions compare the captured text and any returned values.
 */
using System;
using System.IO;
using Xunit;

namespace pro_snake.Tests
{
    public class DrawTests
    {
        static string Capture(Action draw)
        {
            var old = Console.Out;
            var text = new StringWriter();
            Console.SetOut(text);
            // The finally puts the old writer back even if draw throws, so later output does not
            // go to this test's writer.
            try { draw(); } finally { Console.SetOut(old); }
            return text.ToString();
        }

        [Fact]
        public void Look0DrawsTheArrowOfEachDirectionAndCountsTheColour()
        {
            int[] xs = { 3, 4 }, ys = { 5, 5 };
            int[] dirs = { 6, 4, 8, 2 };
            string[] arrows = { ">", "<", "^", "v" };
            for (int i = 0; i < 4; i++)
            {
                int next = 0;
                // Capture takes an Action, so the return value is stored in next from inside the
                // lambda. With i = 0 it passes 10 and expects 11 back.
                Assert.Equal(arrows[i], Capture(() => next = Program.scores(xs, ys, 10 + i, dirs[i])));
                Assert.Equal(11 + i, next);
            }
        }

        [Fact]
        public void Look1DrawsTheHeadAndABlockBehindItOnlyWhenLongerThanOne()
        {
            int[] xs = { 3, 4 }, ys = { 5, 5 };
            Assert.Equal("<", Capture(() => Program.screen(xs, ys, 4, 1)));
            Assert.Equal("^█", Capture(() => Program.screen(xs, ys, 8, 2)));
        }

        [Fact]
        public void GiftCountdownShowsFiveToOneThenBlanksAndSetsX()
        {
            var gift = new redgift();
            string shown = Capture(gift.red_gift);
            // Removing carriage returns lets the comparison hold whatever line ending the platform
            // writes.
            Assert.Equal("time : 5\ntime : 4\ntime : 3\ntime : 2\ntime : 1\n         \n", shown.Replace("\r", ""));
            Assert.Equal(1, gift.timeUp);
        }
    }
}

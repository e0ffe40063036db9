/*
 * Drives the app end to end through the text phone, starting it afresh for each test because xUnit
 * builds a new class instance per test. Taps go through Phone.Do by on-screen text or
 * AutomationId. The tests check both the printed screen and the live Forms views behind it.
 * Start-page tests cover choosing a grid and picture, the alerts for a missing choice and the two
 * link buttons. Board tests go through Start4x4 and read tile positions back as cell numbers with
 * Cell and Gap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Xamarin.Forms;
using Xpuzzle.Droid;
using Xunit;

// Forms keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Xpuzzle.Tests
{
    // Each test starts the program as the Launcher does and drives it through the phone.
    public class PhoneTests
    {
        readonly Phone phone = Phone.Launch(typeof(MainActivity).Assembly);

        [Fact]
        public void Play_PushesHomeForTheChosenGridAndPicture()
        {
            var overlay = phone.Page.FindByName<View>("overlay");
            var shown = new List<bool>();
            // Every change of the overlay's visibility is recorded in order, so the test can tell
            // "shown, then hidden" from "never shown".
            overlay.PropertyChanged += (sender, e) => { if (e.PropertyName == "IsVisible") shown.Add(overlay.IsVisible); };
            phone.Do("tap 6x6");
            phone.Do("tap thumb5.png");
            var screen = phone.Do("tap Play");

            var board = Assert.IsType<Home>(phone.Page).FindByName<Grid>("board");
            // Tiles print as their AutomationIds, so the digit-only words on the screen must be
            // exactly 1 to 35: a 6x6 board of 36 cells with one gap.
            var numbers = screen.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Where(word => word.All(char.IsDigit));
            Assert.Equal(Enumerable.Range(1, 35), numbers.Select(int.Parse).OrderBy(n => n));
            Assert.Equal(6, board.ColumnDefinitions.Count);
            Assert.All(board.Children, tile => Assert.Equal("thumb5.png", ((FileImageSource)((Image)((ContentView)tile).Content).Source).File));
            Assert.Equal(new[] { true, false }, shown);
        }

        [Theory]
        [InlineData("btnGridSize", "Error: Please select grid like 4x4 or other [OK]")]
        [InlineData("ctlCarousel", "Error: Please select Image. [OK]")]
        public void Play_WithNothingSelected_AlertsAndStays(string selector, string alert)
        {
            var start = phone.Page;
            var overlay = start.FindByName<View>("overlay");
            bool shown = false;
            // Set once the overlay is ever visible and never cleared, so any flash of the overlay
            // fails the test.
            overlay.PropertyChanged += (sender, e) => shown |= overlay.IsVisible;
            // Dynamic because the two selectors are different control types that both have
            // SelectedIndex; -1 leaves nothing selected.
            dynamic control = start.FindByName<View>(selector);
            control.SelectedIndex = -1;

            Assert.Contains(alert, phone.Do("tap Play"));
            Assert.Same(start, phone.Page);
            Assert.False(shown);
        }

        [Theory]
        [InlineData("FeedBack", "open mailto:")]
        [InlineData("Rate", "open https://play.google.com/store/apps/details?id=com.example.Xpuzzle")]
        public void Button_OpensItsLink(string button, string link)
        {
            Assert.Contains(link, phone.Do("tap " + button));
        }

        [Fact]
        public void Slide_MovesTheTileBesideTheGapIntoIt()
        {
            var board = Start4x4();
            int gap = Gap(board);
            // Shuffled by slides, so solvable: on an even width the inversions and the gap's row keep their summed parity.
            var order = board.Children.OrderBy(Cell).Select(tile => int.Parse(tile.AutomationId)).ToList();
            int inversions = order.SelectMany((a, i) => order.Skip(i + 1).Where(b => b < a)).Count();
            // gap / 4 is the gap's row from the top, 0 to 3; solved, with no inversions and the
            // gap in cell 15, the sum is 0 + 3 = 3, odd, hence 1.
            Assert.Equal(1, (inversions + gap / 4) % 2);
            // At least one tile sits outside its solved cell, so the board really was shuffled.
            Assert.Contains(board.Children, tile => Cell(tile) != int.Parse(tile.AutomationId) - 1);

            // Row and column distance summing to 1 means straight beside the gap: for a gap in
            // cell 6 (row 1, column 2) these are cells 2, 5, 7 and 10.
            var beside = board.Children.First(tile => Math.Abs(Grid.GetRow(tile) - gap / 4) + Math.Abs(Grid.GetColumn(tile) - gap % 4) == 1);
            int from = Cell(beside);
            phone.Do("tap " + beside.AutomationId);

            Assert.Equal(gap, Cell(beside));
            Assert.Equal(from, Gap(board));
        }

        [Fact]
        public void Win_CountsOnlySlidesAndCloseReturnsToStart()
        {
            var board = Start4x4();
            // One slide from solved: tile 15 in the last cell, the gap beside it; 10 is diagonal to it, 13 two cells away.
            foreach (var tile in board.Children)
            {
                // Tiles 1 to 14 fill cells 0 to 13, tile 15 the last cell, leaving cell 14 as the
                // gap.
                int cell = tile.AutomationId == "15" ? 15 : int.Parse(tile.AutomationId) - 1;
                Grid.SetRow(tile, cell / 4);
                Grid.SetColumn(tile, cell % 4);
            }
            var cells = board.Children.Select(Cell).ToList();

            phone.Do("tap 10");
            phone.Do("tap 13");
            // Neither tap moved a tile, and the later count of 1 shows they were not counted as
            // moves.
            Assert.Equal(cells, board.Children.Select(Cell));

            var screen = phone.Do("tap 15");
            Assert.Contains("Total move : 1", screen);
            Assert.Contains("[Close]", screen);
            // Close leaves the board and the start page comes back on screen.
            Assert.StartsWith("== Sliding Tile", phone.Do("tap Close"));
        }

        Grid Start4x4()
        {
            phone.Do("tap 4x4");
            phone.Do("tap Play");
            return phone.Page.FindByName<Grid>("board");
        }

        /// <summary>
        /// Row-major on four columns: row 2, column 3 gives 11.
        /// </summary>
        static int Cell(View tile) => Grid.GetRow(tile) * 4 + Grid.GetColumn(tile);

        /// <summary>
        /// Single throws unless exactly one of the 16 cells has no tile.
        /// </summary>
        static int Gap(Grid board) => Enumerable.Range(0, 16).Except(board.Children.Select(Cell)).Single();
    }
}

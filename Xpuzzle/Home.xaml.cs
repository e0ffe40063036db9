/*
 * Builds a sliding puzzle of gridcolumn by gridcolumn cells cut from one picture, with one cell
 * left empty as the gap. The constructor adds the grid rows and columns, places numbered tiles in
 * solved order, and then shuffles them through the same Slide method that taps use. Slide finds
 * the gap as the only cell index that no tile occupies, so the tiles' grid positions are the whole
 * board state. A tap that moves a tile adds to the move count and checks IsSolved, which compares
 * each tile's cell with its number minus one.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xpuzzle
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : ContentPage
    {
        // The board's side, as in its XAML bounds.
        const double BoardSide = 300;

        readonly int gridcolumn;
        int moveCount;

        public Home(int gridcolumn, int imageid)
        {
            InitializeComponent();

            this.gridcolumn = gridcolumn;
            double tileSide = BoardSide / gridcolumn;
            for (int i = 0; i < gridcolumn; i++)
            {
                board.RowDefinitions.Add(new RowDefinition { Height = tileSide });
                board.ColumnDefinitions.Add(new ColumnDefinition { Width = tileSide });
            }

            // imageid is the carousel index, so the first picture is thumb1.png.
            string picture = string.Format("thumb{0}.png", imageid + 1);
            for (int number = 1; number < gridcolumn * gridcolumn; number++)
            {
                // Tile number n goes to cell n-1. With gridcolumn 3, tile 5 sits at row 1, column
                // 1.
                int row = (number - 1) / gridcolumn;
                int column = (number - 1) % gridcolumn;
                // The tile clips the whole picture, scaled up from its top-left corner and shifted
                // back so that only this tile's piece shows.
                var tile = new ContentView
                {
                    AutomationId = number.ToString(),
                    IsClippedToBounds = true,
                    Content = new Image
                    {
                        Source = picture,
                        Aspect = Aspect.Fill,
                        AnchorX = 0,
                        AnchorY = 0,
                        Scale = gridcolumn,
                        TranslationX = -column * tileSide,
                        TranslationY = -row * tileSide
                    }
                };
                var tap = new TapGestureRecognizer();
                tap.Tapped += Tile_Tapped;
                tile.GestureRecognizers.Add(tap);
                Grid.SetRow(tile, row);
                Grid.SetColumn(tile, column);
                board.Children.Add(tile);
            }

            // Random slides from the solved board keep it solvable.
            var random = new Random();
            // The loop also keeps going while the board is solved, so play never starts solved.
            // Only slides that actually move a tile count toward the total.
            for (int slides = 0; slides < 100 * gridcolumn || IsSolved();)
            {
                if (Slide(board.Children[random.Next(board.Children.Count)]))
                    slides++;
            }
        }

        void Tile_Tapped(object sender, EventArgs e)
        {
            if (!Slide((View)sender))
                return;

            moveCount++;
            if (IsSolved())
                ctlWin.Show(moveCount);
        }

        // Moves the tile into the gap when they share a side.
        bool Slide(View tile)
        {
            // With gridcolumn 3 and tiles filling cells 0 to 7, the gap is 8, which is row 2,
            // column 2.
            int gap = Enumerable.Range(0, gridcolumn * gridcolumn).Except(board.Children.Select(Cell)).First();
            int row = Grid.GetRow(tile);
            int column = Grid.GetColumn(tile);
            // A distance of exactly 1 means the tile shares a side with the gap. Diagonal or
            // farther tiles give 2 or more.
            if (Math.Abs(row - gap / gridcolumn) + Math.Abs(column - gap % gridcolumn) != 1)
                return false;

            Grid.SetRow(tile, gap / gridcolumn);
            Grid.SetColumn(tile, gap % gridcolumn);
            return true;
        }

        int Cell(View tile) => Grid.GetRow(tile) * gridcolumn + Grid.GetColumn(tile);

        /// <summary>
        /// AutomationId holds the tile number, so tile n must be in cell n-1.
        /// </summary>
        bool IsSolved() => board.Children.All(tile => Cell(tile) == int.Parse(tile.AutomationId) - 1);
    }
}

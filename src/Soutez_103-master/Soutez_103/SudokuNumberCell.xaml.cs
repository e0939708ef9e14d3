/*
 * One clickable grid cell that remembers its board coordinates and displays a NumberForRender. The
 * digit is red when it conflicts, black when it comes from the puzzle and blue when it was placed
 * later. Help digits are joined without separators, so {1, 4} shows as "14". The window reads X, Y
 * and the stored NumberForRender back when the cell is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Soutez_103 {
    /// <summary>
    /// Interaction logic for SudokuNumberCell.xaml
    /// </summary>
    public partial class SudokuNumberCell : UserControl {
        public int X { get; private set; }
        public int Y { get; private set; }
        public NumberForRender NumberForRender { get; private set; }

        public SudokuNumberCell(int x, int y) {
            InitializeComponent();
            X = x;
            Y = y;
        }

        public void UpdateFrom(NumberForRender numberForRender) {
            NumberForRender = numberForRender;
            if (!numberForRender.Value.HasValue) {
                numberValueLabel.Content = string.Empty;
                hintValuesLabel.Content = string.Empty;
            } else {
                numberValueLabel.Content = numberForRender.Value.ToString();
                if (numberForRender.IsIncorrectlyPlaced) {
                    numberValueLabel.Foreground = new SolidColorBrush(Colors.Red);
                } else if (numberForRender.Type == NumberType.Original) {
                    numberValueLabel.Foreground = new SolidColorBrush(Colors.Black);
                } else {
                    numberValueLabel.Foreground = new SolidColorBrush(Colors.Blue);
                }
            }
            // Runs after both branches, so help digits also show under a filled cell.
            hintValuesLabel.Content = string.Join(string.Empty, numberForRender.HelpNumbers);
        }
    }
}

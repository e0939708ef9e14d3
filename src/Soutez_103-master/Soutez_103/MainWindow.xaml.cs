/*
 * Runs the sudoku window: it builds a 9x9 grid of cell controls and two rows of digit buttons,
 * loads a Board from a text file and forwards each user action to that board. After each change it
 * calls Render, which pulls fresh render data and pushes it into the cells and buttons. At most
 * one cell is selected at a time, and the digit panels and hint button are enabled only while a
 * cell is selected. Until a file loads, board is null and the board buttons stay disabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;

namespace Soutez_103 {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        /// <summary>
        /// Indexed [x, y] like Board, so a cell's X and Y pass straight through to board calls.
        /// </summary>
        private SudokuNumberCell[,] uiCells;
        private const int cellSize = 50;
        /// <summary>
        /// Stays null until a file loads successfully; Render and the disabled buttons depend on
        /// that.
        /// </summary>
        Board board = null;
        /// <summary>
        /// The selected cell, or null; only empty or player-filled cells can become current.
        /// </summary>
        SudokuNumberCell currentCell = null;

        public MainWindow() {
            InitializeComponent();

            uiCells = new SudokuNumberCell[9, 9];
            for (int x = 0; x < 9; x++) {
                for (int y = 0; y < 9; y++) {
                    SudokuNumberCell cell = new SudokuNumberCell(x, y);
                    cell.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    cell.MouseDown += SudokuNumberCell_MouseDown;
                    // Each cell is 50 pixels square and placed by its top-left margin, so cell (2,
                    // 4) sits at (100, 200).
                    cell.Margin = new Thickness(x * cellSize, y * cellSize, 0, 0);
                    mainBoardGrid.Children.Add(cell);
                    uiCells[x, y] = cell;
                }
            }

            // Four lines at 0, 150, 300 and 450 pixels draw the outer border and the 3x3 box
            // edges; the horizontal loop below mirrors this.
            for (int x = 0; x < 4; x++) {
                Line verticalLine = new Line();
                verticalLine.X1 = x * cellSize * 3;
                verticalLine.Y1 = 0;
                verticalLine.X2 = x * cellSize * 3;
                verticalLine.Y2 = cellSize * 9;
                verticalLine.Stroke = new SolidColorBrush(Colors.Black);
                verticalLine.StrokeThickness = 2;
                mainBoardGrid.Children.Add(verticalLine);
            }

            for (int y = 0; y < 4; y++) {
                Line horizontalLine = new Line();
                horizontalLine.X1 = 0;
                horizontalLine.Y1 = y * cellSize * 3;
                horizontalLine.X2 = cellSize * 9;
                horizontalLine.Y2 = y * cellSize * 3;
                horizontalLine.Stroke = new SolidColorBrush(Colors.Black);
                horizontalLine.StrokeThickness = 2;
                mainBoardGrid.Children.Add(horizontalLine);
            }

            for (int i = 1; i < 10; i++) {
                Button numberButton = new Button();
                numberButton.Content = i.ToString();
                numberButton.Padding = new Thickness(20);
                // A fresh local is needed for each iteration, because a lambda capturing i
                // directly would see the shared loop variable, which is 10 once the loop ends.
                int value = i;
                numberButton.Click += (object sender, RoutedEventArgs args) => NumberSelected(value);
                numberSelectionStackPanel.Children.Add(numberButton);
            }

            for (int i = 1; i < 10; i++) {
                Button numberButton = new Button();
                numberButton.Content = i.ToString();
                numberButton.Padding = new Thickness(20);
                int value = i;
                numberButton.Click += (object sender, RoutedEventArgs args) => HelpNumberSelected(value);
                helpNumberSelectionStackPanel.Children.Add(numberButton);
            }


            // Board is still null here, so this call only disables the board buttons.
            Render();
            RenderCurrentCellSideBarElements();
        }

        private void NumberSelected(int i) {
            if (currentCell != null) {
                board.SetValueAt(currentCell.X, currentCell.Y, i);
                // Deselecting after a placement means each new digit needs a fresh cell click.
                DeselectCurrentCell();
                Render();
            }
        }

        /// <summary>
        /// Toggles digit i in the selected cell's help set by building the new set from the last
        /// rendered copy and sending it whole to the board.
        /// </summary>
        private void HelpNumberSelected(int i) {
            if (currentCell != null) {
                HashSet<int> oldHelpNumbers = new HashSet<int>();
                foreach (int helpNumber in currentCell.NumberForRender.HelpNumbers) {
                    oldHelpNumbers.Add(helpNumber);
                }
                if (oldHelpNumbers.Contains(i)) {
                    oldHelpNumbers.Remove(i);
                } else {
                    oldHelpNumbers.Add(i);
                }
                board.SetHelpNumbersAt(currentCell.X, currentCell.Y, oldHelpNumbers);
                Render();
            }
        }

        private void SudokuNumberCell_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            DeselectCurrentCell();
            helpLabel.Content = "Příjemnou hru!";
            // Cells can be clicked before any load, but they have no render data then, so nothing
            // is selected; Original cells are never selectable.
            if (sender is SudokuNumberCell cell && cell.NumberForRender != null) {
                if (cell.NumberForRender.Type == NumberType.UserPlaced) {
                    currentCell = cell;
                    currentCell.Background = new SolidColorBrush(Colors.Yellow);
                }
            }
            RenderCurrentCellSideBarElements();
        }

        private void DeselectCurrentCell() {
            if (currentCell != null) {
                currentCell.Background = null;
                currentCell = null;
            }
            RenderCurrentCellSideBarElements();
        }

        /// <summary>
        /// Reads all state fresh from the board on each call; once the game is finished, every
        /// later call shows the victory box again.
        /// </summary>
        private void Render() {
            if (board != null) {
                BoardRenderData renderData = board.GetRenderData();
                for (int x = 0; x < 9; x++) {
                    for (int y = 0; y < 9; y++) {
                        SudokuNumberCell cell = uiCells[x, y];
                        cell.UpdateFrom(renderData.Numbers[x, y]);
                    }
                }

                if (renderData.IsTheGameFinished) {
                    _ = MessageBox.Show("Vítězství!", "Vyhráli jste!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                // Lists the digits already placed correctly nine times, for example "1 4 9".
                solvedNumbersLabel.Content = string.Join(" ", renderData.CorrectNumberCounts.Where(keyValuePair => keyValuePair.Value == 9).Select(keyValuePair => keyValuePair.Key));

                autosolveButton.IsEnabled = true;
                undoButton.IsEnabled = renderData.CanUndo;
                redoButton.IsEnabled = renderData.CanRedo;
            } else {
                autosolveButton.IsEnabled = false;
                undoButton.IsEnabled = false;
                redoButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Also clears any hint shown, so a hint does not outlive the selection it was asked for.
        /// </summary>
        private void RenderCurrentCellSideBarElements() {
            hintLabel.Content = string.Empty;
            if (currentCell == null) {
                hintButton.IsEnabled = false;
                numberSelectionStackPanel.IsEnabled = false;
                helpNumberSelectionStackPanel.IsEnabled = false;
            } else {
                hintButton.IsEnabled = true;
                numberSelectionStackPanel.IsEnabled = true;
                helpNumberSelectionStackPanel.IsEnabled = true;
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves no existing file name, so it takes the not-found branch. If
        /// CreateBoardFromLines throws, board keeps the previous game and the invalid-file message
        /// is shown.
        /// </summary>
        private void loadBoardButton_Click(object sender, RoutedEventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            _ = openFileDialog.ShowDialog();
            if (File.Exists(openFileDialog.FileName)) {
                try {
                    board = Board.CreateBoardFromLines(File.ReadAllLines(openFileDialog.FileName));
                    DeselectCurrentCell();
                    Render();
                    helpLabel.Content = "Vyberte nevyplněné políčko pomocí myši";
                } catch (Exception) {
                    _ = MessageBox.Show("Soubor neobsahuje validní data pro zadání hry sudoku", "Neplatný soubor", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            } else {
                _ = MessageBox.Show("Vámi zadaný soubor neexistuje", "Soubor neexistuje", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Has no null check and relies on Render keeping this button disabled until a board exists
        /// and an undo step is available; redo works the same way.
        /// </summary>
        private void undoButton_Click(object sender, RoutedEventArgs e) {
            board.Undo();
            Render();
        }

        private void redoButton_Click(object sender, RoutedEventArgs e) {
            board.Redo();
            Render();
        }

        private void hintButton_Click(object sender, RoutedEventArgs e) {
            // Shows the valid digits from the last render rather than recomputing them.
            if (currentCell != null) {
                hintLabel.Content = string.Join(" ", currentCell.NumberForRender.ValidValues);
            }
        }

        /// <summary>
        /// Success is judged only by whether the grid ends fully and correctly filled; a partial
        /// fill stays on the board and can be undone step by step.
        /// </summary>
        private void autosolveButton_Click(object sender, RoutedEventArgs e) {
            if (board != null) {
                board.Autosolve();
                if (!board.GetRenderData().IsTheGameFinished) {
                    _ = MessageBox.Show("Nepodařilo se najít žádné řešení. Buď žádné neexistuje nebo je zadání na tento program příliš složité.", "Nepodařilo se vyřešit", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                Render();
            }
        }
    }
}

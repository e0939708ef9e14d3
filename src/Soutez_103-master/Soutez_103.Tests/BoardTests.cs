/*
 * Exercises the Sudoku Board through its public calls and checks the results only through the
 * snapshot from GetRenderData, never through internal state. Every test loads a board from nine
 * text lines, where '.' is an empty square. It then places numbers, hint notes, undo and redo
 * steps or an autosolve, and compares the returned numbers, types, clash flags, counts and flags
 * with results worked out by hand from the fixed puzzle and its solution.
 */
using System;
using System.Linq;
using Xunit;

namespace Soutez_103.Tests {
    // Each test calls Board as MainWindow's handlers do; x is the column, y the line of the file.
    public class BoardTests {
        /// <summary>
        /// Rows are indexed by y and characters by x; a '.' loads as an empty user square.
        /// </summary>
        private static readonly string[] Puzzle = {
            "53..7....",
            "6..195...",
            ".98....6.",
            "8...6...3",
            "4..8.3..1",
            "7...2...6",
            ".6....28.",
            "...419..5",
            "....8..79",
        };

        /// <summary>
        /// A filled grid that keeps every given of Puzzle, so tests can copy the right value for
        /// any empty square.
        /// </summary>
        private static readonly string[] Solution = {
            "534678912",
            "672195348",
            "198342567",
            "859761423",
            "426853791",
            "713924856",
            "961537284",
            "287419635",
            "345286179",
        };

        /// <summary>
        /// A fresh snapshot is taken on each call, so assertions always see the board after the
        /// latest change.
        /// </summary>
        private static NumberForRender At(Board board, int x, int y) => board.GetRenderData().Numbers[x, y];

        /// <summary>
        /// Writes only squares that are empty in Puzzle, and only values that pass the filter, so
        /// the givens are never overwritten.
        /// </summary>
        private static void FillFromSolution(Board board, Func<int, bool> takeValue) {
            for (int y = 0; y < 9; y++) {
                for (int x = 0; x < 9; x++) {
                    // Subtracting '0' turns a digit character into its number, for example '4'
                    // becomes 4.
                    int value = Solution[y][x] - '0';
                    if (Puzzle[y][x] == '.' && takeValue(value)) {
                        board.SetValueAt(x, y, value);
                    }
                }
            }
        }

        [Fact]
        public void LoadingAPuzzleGivesItsOriginalNumbersAndEmptySquares() {
            Board board = Board.CreateBoardFromLines(Puzzle);

            Assert.Equal(5, At(board, 0, 0).Value);
            Assert.Equal(NumberType.Original, At(board, 0, 0).Type);
            Assert.Equal(7, At(board, 4, 0).Value);
            Assert.Equal(9, At(board, 8, 8).Value);
            Assert.Null(At(board, 2, 0).Value);
            Assert.Equal(NumberType.UserPlaced, At(board, 2, 0).Type);
        }

        [Fact]
        public void LoadingSomethingThatIsNotAPuzzleThrows() {
            // ThrowsAny accepts any exception type, so the test pins down only that both bad
            // inputs are rejected: eight lines instead of nine, and a letter in place of a digit
            // or '.'.
            Assert.ThrowsAny<Exception>(() => Board.CreateBoardFromLines(Puzzle.Take(8).ToArray()));
            string[] withLetter = (string[])Puzzle.Clone();
            withLetter[4] = "4..8.x..1";
            Assert.ThrowsAny<Exception>(() => Board.CreateBoardFromLines(withLetter));
        }

        [Theory]
        [InlineData(2, 0, 4, false)] // fits
        [InlineData(2, 0, 7, true)] // 7 already in the line
        [InlineData(0, 6, 5, true)] // 5 already in the column
        [InlineData(2, 7, 6, true)] // 6 already in the 3x3 box
        public void PlacedNumberIsMarkedIncorrectOnlyWhenItClashes(int x, int y, int value, bool incorrect) {
            Board board = Board.CreateBoardFromLines(Puzzle);

            board.SetValueAt(x, y, value);

            Assert.Equal(value, At(board, x, y).Value);
            Assert.Equal(NumberType.UserPlaced, At(board, x, y).Type);
            Assert.Equal(incorrect, At(board, x, y).IsIncorrectlyPlaced);
        }

        [Fact]
        public void HelpNumbersAreSetReplacedAndRendered() {
            Board board = Board.CreateBoardFromLines(Puzzle);

            board.SetHelpNumbersAt(2, 0, new[] { 1, 2 });
            // Sorted before comparing, so the order in which the board returns the notes does not
            // matter.
            Assert.Equal(new[] { 1, 2 }, At(board, 2, 0).HelpNumbers.OrderBy(n => n));

            board.SetHelpNumbersAt(2, 0, new[] { 4 });
            // The second call replaces the earlier notes instead of adding to them.
            Assert.Equal(new[] { 4 }, At(board, 2, 0).HelpNumbers);
        }

        [Fact]
        public void UndoAndRedoBringStatesBackAndANewNumberDropsTheUndoneOnes() {
            Board board = Board.CreateBoardFromLines(Puzzle);
            Assert.False(board.GetRenderData().CanUndo);

            board.SetValueAt(2, 0, 4);
            board.SetValueAt(3, 0, 6);
            board.Undo();
            Assert.Null(At(board, 3, 0).Value);
            Assert.Equal(4, At(board, 2, 0).Value);
            Assert.True(board.GetRenderData().CanRedo);

            board.Redo();
            Assert.Equal(6, At(board, 3, 0).Value);
            Assert.False(board.GetRenderData().CanRedo);

            board.Undo();
            board.Undo();
            Assert.Null(At(board, 2, 0).Value);
            Assert.False(board.GetRenderData().CanUndo);

            // Placing a number after two undos discards the redo history, so a single undo brings
            // the board back to empty and the 6 never returns.
            board.SetValueAt(5, 0, 8);
            Assert.False(board.GetRenderData().CanRedo);
            board.Undo();
            Assert.Null(At(board, 5, 0).Value);
            Assert.Null(At(board, 3, 0).Value);
        }

        [Fact]
        public void HintIsTheNumbersMissingFromTheLineColumnAndBox() {
            Board board = Board.CreateBoardFromLines(Puzzle);

            Assert.Equal(new[] { 1, 2, 4 }, At(board, 2, 0).ValidValues.OrderBy(n => n));
        }

        [Fact]
        public void NumberIsSolvedWhenAllNineArePlacedWithoutClash() {
            Board board = Board.CreateBoardFromLines(Puzzle);
            FillFromSolution(board, value => value == 1);
            Assert.Equal(9, board.GetRenderData().CorrectNumberCounts[1]);

            // The solution already has 1s at (7,0), (2,6) and (0,2), so four of the ten 1s clash,
            // leaving 10 - 4 = 6 correct.
            board.SetValueAt(2, 0, 1); // clashes with the 1s of its line, column and box
            Assert.Equal(6, board.GetRenderData().CorrectNumberCounts[1]);
        }

        [Fact]
        public void GameIsFinishedOnlyWhenTheFullBoardIsCorrect() {
            Board board = Board.CreateBoardFromLines(Puzzle);
            FillFromSolution(board, value => true);
            Assert.True(board.GetRenderData().IsTheGameFinished);

            board.SetValueAt(2, 0, 1); // a full board with a clash
            Assert.False(board.GetRenderData().IsTheGameFinished);
        }

        [Fact]
        public void AutosolveCompletesPuzzlesOfSinglesAndEachPlacedNumberCanBeUndone() {
            Board board = Board.CreateBoardFromLines(Puzzle);

            board.Autosolve();

            Assert.True(board.GetRenderData().IsTheGameFinished);
            // Autosolve must record one undo step for each square it fills, so the number of '.'
            // squares equals the number of undos available.
            int placed = Puzzle.Sum(line => line.Count(c => c == '.'));
            for (int i = 0; i < placed; i++) {
                Assert.True(board.GetRenderData().CanUndo);
                board.Undo();
            }
            Assert.False(board.GetRenderData().CanUndo);
            Assert.Null(At(board, 2, 0).Value);

            // this one needs numbers that have a single free place in their line, column or box
            Board harder = Board.CreateBoardFromLines(new[] { "2...8.3..", ".6..7..84", ".3.5..2.9", "...1.54.8", ".........", "4.27.6...", "3.1..7.4.", "72..4..6.", "..4.1...3" });
            harder.Autosolve();
            Assert.True(harder.GetRenderData().IsTheGameFinished);
        }

        [Fact]
        public void AutosolveLeavesAPuzzleItCannotFinishUnfinished() {
            // An empty grid gives no square a single possible value, so autosolve cannot finish
            // it.
            Board board = Board.CreateBoardFromLines(Enumerable.Repeat(".........", 9).ToArray());

            board.Autosolve();

            Assert.False(board.GetRenderData().IsTheGameFinished);
        }
    }
}

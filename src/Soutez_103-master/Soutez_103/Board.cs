/*
 * Holds a 9x9 sudoku grid as a list of full-grid snapshots so moves can be undone and redone. It
 * also keeps one set of pencilled help digits per cell, and that set sits outside the history.
 * Every value change goes through SetValueAt, which clones the current snapshot and edits the
 * copy, while Undo and Redo only move the position index. GetRenderData derives per-cell valid
 * digits, conflict flags and per-digit counts for the UI, and Autosolve fills cells by repeated
 * single-candidate passes, each placement becoming its own history entry. Grids are indexed [x, y]
 * with x the column and y the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soutez_103 {
    public class Board {
        /// <summary>
        /// The snapshot at index currentPositionInHistory is the live grid, and entries after it
        /// are redo states; the list is never empty because the constructor seeds one empty grid.
        /// </summary>
        private List<Number[,]> stateHistory;
        private int currentPositionInHistory;
        private Number[,] CurrentState {
            get => stateHistory[currentPositionInHistory];
        }
        /// <summary>
        /// Index 0 holds the loaded puzzle, so Undo cannot go past it; CanRedo is true only while
        /// snapshots exist beyond the current index.
        /// </summary>
        private bool CanUndo {
            get => currentPositionInHistory > 0;
        }
        private bool CanRedo {
            get => currentPositionInHistory < stateHistory.Count - 1;
        }
        /// <summary>
        /// Help digits are stored per cell and are not part of the snapshots, so Undo and Redo
        /// leave them as they are.
        /// </summary>
        private HelpNumbers[,] helpNumbers;

        /// <summary>
        /// Starts with an all-empty grid; CreateBoardFromLines writes the puzzle straight into this
        /// first snapshot.
        /// </summary>
        public Board() {
            Number[,] initialState = new Number[9, 9];
            helpNumbers = new HelpNumbers[9, 9];
            for (int i = 0; i < 9; i++) {
                for (int j = 0; j < 9; j++) {
                    helpNumbers[i, j] = new HelpNumbers();
                }
            }
            stateHistory = new List<Number[,]>();
            stateHistory.Add(initialState);
            currentPositionInHistory = 0;
        }

        /// <summary>
        /// Passing null clears the cell; a non-null value is always stamped UserPlaced, whatever
        /// the cell held before.
        /// </summary>
        public void SetValueAt(int x, int y, int? value) {
            if (currentPositionInHistory < stateHistory.Count - 1) {// if we set some value after an undo operation, then the 'future' states can be deleted
                // Example: with 5 snapshots and position 2, RemoveRange(3, 2) drops entries 3 and
                // 4 before the new snapshot is appended.
                stateHistory.RemoveRange(currentPositionInHistory + 1, stateHistory.Count - currentPositionInHistory - 1);
            }

            // The copy is appended and made current before the edit, so the previous snapshot
            // stays as it was and one Undo restores it; Number is mutable, so sharing its
            // instances between snapshots would let the edit leak into history.
            stateHistory.Add(CloneNumbers(CurrentState));
            currentPositionInHistory++;

            if (value.HasValue) {
                CurrentState[x, y] = new Number(value.Value, NumberType.UserPlaced);
            } else {
                CurrentState[x, y] = null;
            }
        }

        /// <summary>
        /// Replaces the cell's whole help set in place rather than toggling a digit, so the caller
        /// must send the full new set; nothing is recorded in history.
        /// </summary>
        public void SetHelpNumbersAt(int x, int y, IEnumerable<int> newHelpNumbers) {
            HelpNumbers helpNumbers = this.helpNumbers[x, y];
            helpNumbers.Clear();
            foreach (int newHelpNumber in newHelpNumbers) {
                helpNumbers.Add(newHelpNumber);
            }
        }

        public void Undo() {
            if (CanUndo) {
                currentPositionInHistory--;
            }
        }

        public void Redo() {
            if (CanRedo) {
                currentPositionInHistory++;
            }
        }

        /// <summary>
        /// Builds a fresh view of the current snapshot. Each cell's valid digits are computed while
        /// ignoring the cell itself, so a placed digit counts as correct exactly when no other cell
        /// in its row, column or box holds it.
        /// </summary>
        public BoardRenderData GetRenderData() {
            NumberForRender[,] numbers = new NumberForRender[9, 9];
            // Keys 1 to 9 start at zero; a digit reaches 9 only when nine cells hold it without
            // any conflict.
            Dictionary<int, int> correctNumberCounts = new Dictionary<int, int>();
            for (int i = 1; i < 10; i++) {
                correctNumberCounts.Add(i, 0);
            }

            for (int x = 0; x < CurrentState.GetLength(0); x++) {
                for (int y = 0; y < CurrentState.GetLength(1); y++) {
                    Number currentNumber = CurrentState[x, y];
                    HashSet<int> validValues = GetValidValues(CurrentState, x, y, true);
                    

                    NumberForRender numberForRender;
                    if (currentNumber != null) {
                        // Help sets are cloned so the UI cannot change the board's own sets
                        // through the render data.
                        numberForRender = new NumberForRender(currentNumber.Value, currentNumber.Type, validValues, helpNumbers[x, y].Clone());
                    } else {
                        // Empty cells are reported as UserPlaced, which is what lets the window
                        // select them for input.
                        numberForRender = new NumberForRender(null, NumberType.UserPlaced, validValues, helpNumbers[x, y].Clone());
                    }

                    if (!numberForRender.IsIncorrectlyPlaced && currentNumber != null) {
                        correctNumberCounts[currentNumber.Value]++;
                    }

                    numbers[x, y] = numberForRender;
                }
            }

            return new BoardRenderData(numbers, correctNumberCounts, CanUndo, CanRedo);
        }

        /// <summary>
        /// Repeats whole passes until a pass adds nothing. Each pass first fills cells that have a
        /// single candidate, then, for each digit, looks for a row, column or box where only one
        /// cell lists it. Every fill goes through SetValueAt, so each one adds its own undo step.
        /// </summary>
        public void Autosolve() {
            int totalNumberOfNumbersAdded = 0;
            do {
                // Candidates are collected once per pass and are not updated as cells fill during
                // that pass; the next pass recomputes them.
                HashSet<int>[,] hints = new HashSet<int>[9, 9];
                totalNumberOfNumbersAdded = 0;
                for (int x = 0; x < 9; x++) {
                    for (int y = 0; y < 9; y++) {
                        Number currentNumber = CurrentState[x, y];
                        // Computed against the live snapshot, so digits placed earlier in this
                        // same pass are already excluded.
                        HashSet<int> validValues = GetValidValues(CurrentState, x, y, true);

                        // if there is no number and there is only 1 valid value, then insert this value into the box
                        if (currentNumber == null && validValues.Count == 1) {
                            SetValueAt(x, y, validValues.First());
                            totalNumberOfNumbersAdded++;
                        }

                        hints[x, y] = currentNumber == null ? validValues : new HashSet<int>(); // a filled square is no place for another number
                    }
                }

                // check for singles for row, column and 3x3 boxes respectivelly for all numbers
                for (int num = 1; num < 10; num++) {
                    // rows
                    for (int y = 0; y < 9; y++) {
                        int numOfOccurences = 0;
                        // Starts at 0 but is read only when exactly one cell matched, so at that
                        // point it holds that cell's column.
                        int occurencePosX = 0;
                        for (int x = 0; x < 9; x++) {
                            if (hints[x, y].Contains(num)) {
                                numOfOccurences++;
                                occurencePosX = x;
                            }
                        }
                        if (numOfOccurences == 1) { // we only have one occurence of the number in a row, that means that this number can only be placed in this one cell
                            // A cell filled earlier in this pass can still list candidates in
                            // hints, so this null check keeps it from being written again.
                            Number currentNumber = CurrentState[occurencePosX, y];
                            if (currentNumber == null) {
                                SetValueAt(occurencePosX, y, num);
                                totalNumberOfNumbersAdded++;
                            }
                        }
                    }

                    // columns
                    for (int x = 0; x < 9; x++) {
                        int numOfOccurences = 0;
                        int occurencePosY = 0;
                        for (int y = 0; y < 9; y++) {
                            if (hints[x, y].Contains(num)) {
                                numOfOccurences++;
                                occurencePosY = y;
                            }
                        }
                        if (numOfOccurences == 1) { // we only have one occurence of the number in a column, that means that this number can only be placed in this one cell
                            Number currentNumber = CurrentState[x, occurencePosY];
                            if (currentNumber == null) {
                                SetValueAt(x, occurencePosY, num);
                                totalNumberOfNumbersAdded++;
                            }
                        }
                    }

                    // 3x3 boxes
                    for (int yBox = 0; yBox < 3; yBox++) {
                        for (int xBox = 0; xBox < 3; xBox++) {
                            int numOfOccurences = 0;
                            int occurencePosX = 0;
                            int occurencePosY = 0;
                            for (int y = yBox * 3; y < (yBox * 3) + 3; y++) {
                                for (int x = xBox * 3; x < (xBox * 3) + 3; x++) {
                                    if (hints[x, y].Contains(num)) {
                                        numOfOccurences++;
                                        occurencePosX = x;
                                        occurencePosY = y;
                                    }
                                }
                            }
                            if (numOfOccurences == 1) { // we only have one occurence of the number in a 3x3 box, that means that this number can only be placed in this one cell
                                Number currentNumber = CurrentState[occurencePosX, occurencePosY];
                                if (currentNumber == null) {
                                    SetValueAt(occurencePosX, occurencePosY, num);
                                    totalNumberOfNumbersAdded++;
                                }
                            }
                        }
                    }
                }
            } while (totalNumberOfNumbersAdded > 0);
        }

        /// <summary>
        /// Expects exactly nine lines, one per row y, where each character is column x: '.' means
        /// empty and any other character is parsed as a digit marked Original. Any other line count
        /// throws ArgumentOutOfRangeException, a non-digit character makes int.Parse throw, a line
        /// longer than nine characters overruns the array, and a shorter line leaves its remaining
        /// cells empty.
        /// </summary>
        public static Board CreateBoardFromLines(string[] lines) {
            if (lines.Length != 9) {
                throw new ArgumentOutOfRangeException();
            }
            Board board = new Board();
            int y = 0;
            foreach (string line in lines) {
                int x = 0;
                foreach (char c in line) {
                    if (c != '.') {
                        // Writes directly into the initial snapshot, so the puzzle itself is never
                        // an undo step.
                        board.CurrentState[x, y] = new Number(int.Parse(c.ToString()), NumberType.Original);
                    }
                    x++;
                }
                y++;
            }
            return board;
        }

        /// <summary>
        /// Starts from all digits 1 to 9 and removes each digit found in the cell's row, column and
        /// 3x3 box. With ignoreTarget set, the cell's own value is skipped; otherwise a filled cell
        /// would always exclude its own digit.
        /// </summary>
        private static HashSet<int> GetValidValues(Number[,] numbers, int x, int y, bool ignoreTarget) {
            HashSet<int> validValues = new HashSet<int>();
            for (int i = 1; i < 10; i++) {
                validValues.Add(i);
            }

            // row
            for (int ox = 0; ox < numbers.GetLength(0); ox++) {
                if (ignoreTarget && ox == x) {
                    continue;
                }
                Number number = numbers[ox, y];
                if (number == null) {
                    continue;
                }
                int value = number.Value;
                if (validValues.Contains(value)) {
                    validValues.Remove(value);
                }
            }

            // column
            for (int oy = 0; oy < numbers.GetLength(1); oy++) {
                if (ignoreTarget && oy == y) {
                    continue;
                }
                Number number = numbers[x, oy];
                if (number == null) {
                    continue;
                }
                int value = number.Value;
                if (validValues.Contains(value)) {
                    validValues.Remove(value);
                }
            }

            // box
            int xBox = x / 3;
            int yBox = y / 3;
            for (int ox = xBox * 3; ox < (xBox * 3) + 3; ox++) {
                for (int oy = yBox * 3; oy < (yBox * 3) + 3; oy++) {
                    if (ignoreTarget && ox == x && oy == y) {
                        continue;
                    }

                    Number number = numbers[ox, oy];
                    if (number == null) {
                        continue;
                    }
                    int value = number.Value;
                    if (validValues.Contains(value)) {
                        validValues.Remove(value);
                    }
                }
            }

            return validValues;
        }

        /// <summary>
        /// Creates a new Number for each filled cell, so later edits to the copy cannot reach the
        /// source snapshot.
        /// </summary>
        private static Number[,] CloneNumbers(Number[,] numbers) {
            Number[,] newNumbers = new Number[9, 9];
            for (int x = 0; x < numbers.GetLength(0); x++) {
                for (int y = 0; y < numbers.GetLength(1); y++) {
                    Number number = numbers[x, y];
                    if (number == null) {
                        newNumbers[x, y] = null;
                    } else {
                        newNumbers[x, y] = new Number(number.Value, number.Type);
                    }
                }
            }
            return newNumbers;
        }
    }
}

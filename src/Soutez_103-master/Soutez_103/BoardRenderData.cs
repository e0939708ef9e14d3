/*
 * Carries one render snapshot from Board.GetRenderData to the window: per-cell display data,
 * counts of correctly placed digits, and whether undo and redo are available. The game counts as
 * finished only when every digit from 1 to 9 has nine correct placements, which means 81
 * conflict-free cells.
 */
using System.Collections.Generic;
using System.Linq;

namespace Soutez_103 {
    public class BoardRenderData {
        public NumberForRender[,] Numbers { get; set; }
        public Dictionary<int, int> CorrectNumberCounts { get; set; }
        public bool IsTheGameFinished { get => CorrectNumberCounts.All(keyValuePair => keyValuePair.Value == 9); }
        public bool CanUndo { get; set; }
        public bool CanRedo { get; set; }

        public BoardRenderData(NumberForRender[,] numbers, Dictionary<int, int> correctNumberCounts, bool canUndo, bool canRedo) {
            Numbers = numbers;
            CorrectNumberCounts = correctNumberCounts;
            CanUndo = canUndo;
            CanRedo = canRedo;
        }
    }
}

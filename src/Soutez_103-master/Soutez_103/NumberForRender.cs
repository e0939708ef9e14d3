/*
 * A read-only per-cell view handed to the UI: the digit, its origin, the digits the surrounding
 * cells allow, and a copy of the help digits. A digit is flagged incorrect when it is missing from
 * ValidValues, for example a 5 that has another 5 in its row.
 */
using System.Collections.Generic;

namespace Soutez_103 {
    public class NumberForRender {
        public int? Value { get; private set; }
        public NumberType Type { get; private set; }
        public bool IsIncorrectlyPlaced {
            get => Value != null && !ValidValues.Contains(Value.Value);
        }
        public HelpNumbers HelpNumbers { get; private set; }
        public HashSet<int> ValidValues { get; private set; }

        public NumberForRender(int? value, NumberType type, HashSet<int> validValues, HelpNumbers helpNumbers) {
            Value = value;
            Type = type;
            ValidValues = validValues;
            HelpNumbers = helpNumbers;
        }
    }
}

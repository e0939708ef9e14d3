/*
 * A set of pencilled help digits for one cell, where Clone produces an independent copy.
 */
using System.Collections.Generic;

namespace Soutez_103 {
    public class HelpNumbers : HashSet<int> {
        public HelpNumbers Clone() {
            HelpNumbers clone = new HelpNumbers();
            foreach (int item in this) {
                clone.Add(item);
            }
            return clone;
        }
    }
}

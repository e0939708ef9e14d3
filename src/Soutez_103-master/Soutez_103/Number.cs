/*
 * Pairs one placed digit with whether it came from the puzzle or the player.
 */
namespace Soutez_103 {
    public class Number {
        public int Value { get; set; }
        public NumberType Type { get; set; }

        public Number(int value, NumberType type) {
            Value = value;
            Type = type;
        }
    }
}

/*
 * Marks a digit as given by the puzzle file or placed later.
 */
namespace Soutez_103 {
    public enum NumberType {
        Original,
        UserPlaced
    }
}

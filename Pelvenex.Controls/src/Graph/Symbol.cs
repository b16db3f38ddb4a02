/*
 * Names fourteen marker choices: None, five shapes each outlined and filled, then Plus, Cross and
 * Star.
 */
namespace Pelvenex.Controls.Graph
{
    public enum Symbol
    {
        None,
        Circle,
        FilledCircle,
        Square,
        FilledSquare,
        Triangle,
        FilledTriangle,
        InvertedTriangle,
        FilledInvertedTriangle,
        Diamond,
        FilledDiamond,
        Plus,
        Cross,
        Star
    }
}

using System.Drawing;

namespace MultiPlayer
{
    /// <summary>
    /// How one depth of the tree is drawn, and the gaps of the layout.
    /// </summary>
    public class TreeFormat
    {
        /// <summary>
        /// Gap between a node and its children. The brace sits X_RESERVED into it and is 6 px wide.
        /// </summary>
        public const int X_SPACE = 30;
        /// <summary>
        /// Gap between children stacked one above the other.
        /// </summary>
        public const int Y_SPACE = 10;
        public const int X_RESERVED = 12;
        /// <summary>
        /// A right item's lines join at X_HALF and its arrow ends at 2*X_HALF, before its box at
        /// X_SPACE.
        /// </summary>
        public const int X_HALF = 10;

        public Font _font;
        public Color _foreColor;
        public Color _backColor;

        public TreeFormat(Font font, Color foreColor, Color backColor)
        {
            _font = font;
            _foreColor = foreColor;
            _backColor = backColor;
        }
    }
}

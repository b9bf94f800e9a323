namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Defines the position of the gravity of the pop-ups.
    /// </summary>
    public enum Gravity : int
    {
        /// <summary>
        /// Places the popUP at the top center of the display.
        /// </summary>
        TOP = 0x30,

        /// <summary>
        /// Places the popUP at the bottom center of the display.
        /// </summary>
        BOTTOM = 0x50,

        /// <summary>
        /// Places the popUP on the left side of the display.
        /// </summary>
        LEFT = 0x3,

        /// <summary>
        /// Places the popUP on the right side of the display.
        /// </summary>
        RIGHT = 0x5,

        /// <summary>
        /// Places the popUP on the center of the display.
        /// </summary>
        CENTER_HORIZONTAL = 0x1,
    }
}

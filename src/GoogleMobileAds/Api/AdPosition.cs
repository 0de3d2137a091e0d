namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the requested top-level position of a banner ad view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top of screen, horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom of screen, horizontally centered.
        /// </summary>
        Bottom,

        /// <summary>
        /// Top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Center of scren.
        /// </summary>
        Center
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A point corresponding to a location within a parent view at which it is 
    /// placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// A point corresponding to the top of the screen centered 
        /// horizontally.
        /// </summary>
        Top = 0,

        /// <summary>
        /// A point corresponding to the bottom of the screen centered 
        /// horizontally.
        /// </summary>
        Bottom,

        /// <summary>
        /// A point corresponding to the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// A point corresponding to the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// A point corresponding to the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// A point corresponding to the bottom right of the screen.
        /// </summary>
        BottomRight
    }
}

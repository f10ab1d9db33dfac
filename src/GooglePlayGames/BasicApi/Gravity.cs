namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Gravity for placing a toast on the screen.
    /// Locations that there are defined are TOP, BOTTOM, LEFT, RIGHT and CENTER_HORIZONTAL.
    /// The values correspand to the values in Android.
    /// </summary>
    public enum Gravity : int
    {
        /// <summary>
        /// These bit values can be OR-ed: TOP | CENTER_HORIZONTAL is 0x31.
        /// </summary>
        TOP = 0x30,
        BOTTOM = 0x50,
        LEFT = 0x03,
        RIGHT = 0x05,
        CENTER_HORIZONTAL = 0x01,
    }
}

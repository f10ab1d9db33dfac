namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The set of Video capabilities that are supported on the current platform.
    /// </summary>
    /// <remarks>
    /// A <code>VideoCaptureMode</code> is in this file since it has nothing to do with an explicit
    /// client.
    /// </remarks>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// An unknown capture mode. This probably means there's a version mismatch, and the
        /// underling platform supports a capture mode that this client does not.
        /// </summary>
        Unknown = -1,


        /// <summary>
        /// Capturing video to a file.
        /// </summary>
        File = 0,

        /// <summary>
        /// Capturing video to a stream
        /// </summary>
        Stream = 1,
    }


    /// <summary>
    /// The reason why the overlay status changed.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// An unknown overlay state. Since there was a change callback for this state
        /// it probably means we are out of date and the library supports a new state that the
        /// new library does not know about.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The overlay is being Shown
        /// </summary>
        Shown = 1,

        /// <summary>
        /// The capturing actually started.
        /// </summary>
        Started,

        /// <summary>
        /// The capturing actually stopped.
        /// </summary>
        Stopped,

        /// <summary>
        /// The overlay was dismissed.
        /// </summary>
        Dismissed
    }

    /// <summary>
    /// The different quality levels. Not all quality levels are supported on all platforms.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// An unknown video quality. This probably means a new video quality is in use
        /// and the runtime library is too old.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// 360p quality (640 x 360).
        /// </summary>
        SD = 0,

        /// <summary>
        /// 720p quality (1280 x 720).
        /// </summary>
        HD = 1,

        /// <summary>
        /// 1080p quality (1920 x 1080).
        /// </summary>
        XHD = 2,

        /// <summary>
        /// 2160p quality (3840 x 2160).
        /// </summary>
        FullHD = 3,
    }
}

namespace AnimationOrTween
{
    /// <summary>
    /// Direction an animation should play in.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// The sign gives the playback direction. Zero means toggle.
        /// </summary>
        Reverse = -1,
        Toggle  = 0,
        Forward = 1,
    }
}

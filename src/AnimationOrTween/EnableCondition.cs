namespace AnimationOrTween
{
    /// <summary>
    /// What to do with the widget before the animation plays.
    /// </summary>
    public enum EnableCondition
    {
        /// <summary>
        /// The explicit values keep serialized settings stable if the members are reordered.
        /// </summary>
        DoNothing           = 0,
        EnableThenPlay      = 1,
        IgnoreDisabledState = 2,
    }
}

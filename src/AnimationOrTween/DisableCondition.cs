namespace AnimationOrTween
{
    /// <summary>
    /// What to do with the widget after the animation completes.
    /// </summary>
    public enum DisableCondition
    {
        /// <summary>
        /// Uses the same signs as Direction: -1 for reverse, 1 for forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable        = 0,
        DisableAfterForward = 1,
    }
}

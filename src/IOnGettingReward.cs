public interface IOnGettingReward {
    /// <summary>
    /// The flag reports whether the reward was given.
    /// </summary>
    void OnGettingReward (bool isRwareded);
}

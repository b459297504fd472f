namespace sysOpenSet
{
    /// <summary>
    /// The values are explicit and not in declaration order, so any integer conversion depends on
    /// them.
    /// </summary>
    public enum WinMode
    {
        /// <summary>
        /// 常態
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 最大化
        /// </summary>
        Maxmize = 3,
        /// <summary>
        /// 最小化
        /// </summary>
        Minimize = 0
    }
}

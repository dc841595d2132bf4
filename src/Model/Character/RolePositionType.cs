namespace Alice.Model.Character
{
    /// <summary>
    /// The values start at 1, so 0 is not a position.
    /// </summary>
    public enum RolePositionType
    {
        /// <summary>
        /// フロント
        /// </summary>
        Front = 1,

        /// <summary>
        /// バック
        /// </summary>
        Back = 2
    }
}

namespace Alice.Model.Tutorial
{
    /// <summary> 会話の話者種別 </summary>
    public enum SpeakerType
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid speaker.
        /// </summary>
        gisinn = 1,
        annki = 2,
    }
}

namespace Alice.Controller.Museum
{
    /// <summary>
    /// The content a story scene is opened from. The museum passes it where a quest passes its
    /// deck id, and the gallery plays with deck 1, as the scenario scene's own gallery steps do.
    /// </summary>
    public enum ContentType
    {
        Museum = 1,
    }
}

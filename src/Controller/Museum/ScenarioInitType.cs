namespace Alice.Controller.Museum
{
    /// <summary>
    /// How a scenario scene starts. The museum passes it as the first story part, so it starts
    /// at part 1, the scenario scene's default.
    /// </summary>
    public enum ScenarioInitType
    {
        Museum = 1,
    }
}

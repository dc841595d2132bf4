namespace Alice.Config
{
    /// <summary>
    /// The environment used by a build under store review. Here it is the same single server
    /// setting as development (ALICE_GAME_SERVER).
    /// </summary>
    public class EnvironmentDefineReview : EnvironmentDefineDevelopment
    {
    }
}

// Stand-in for the Bugly crash-reporting SDK's Unity classes BuglyInit and BuglyAgent: nothing is reported anywhere; the user id is kept.
public static class BuglyInit
{
    public static bool Initialized { get; private set; }

    public static void Init()
    {
        Initialized = true;
    }
}

public static class BuglyAgent
{
    public static string UserId { get; private set; }

    public static void SetUserId(string userId)
    {
        UserId = userId;
    }
}

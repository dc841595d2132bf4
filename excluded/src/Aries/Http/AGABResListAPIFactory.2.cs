namespace Aries.Http
{
    /// <summary> AGABResListAPI </summary>
    public class AGABResListAPIFactory
    {
        public AGABResListAPI AGCreate(string url)
        {
            var instance = new AGABResListAPI(url);
            // Every list request gets the factory's type name as ApiName.
            instance.ApiName = GetType().Name;
            return instance;
        }
    }
}

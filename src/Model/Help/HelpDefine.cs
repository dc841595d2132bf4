namespace Alice.Model.Help
{
    /// <summary>
    /// Values of the help master's categoryType: a main category row heads a list of sub
    /// category rows that share its mainCategoryId.
    /// </summary>
    public class HelpDefine
    {
        public enum HelpCategoryType
        {
            MainCategory = 1,
            SubCategory = 2,
        }
    }
}

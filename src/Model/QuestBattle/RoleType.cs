/*
 * Battle roles, with the same numbers as the GvgBattle RoleType.
 */
namespace Alice.Model.QuestBattle
{
    public enum RoleType
    {
        Attack = 1,

        Recovery = 2,
        
        Support = 3
    }
}

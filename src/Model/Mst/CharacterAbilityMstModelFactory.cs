/*
 * Singleton that wraps a CharacterAbilityMstRecord in a new CharacterAbilityMstModel on each call,
 * without validating it.
 */
using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    public class CharacterAbilityMstModelFactory : Aries.Common.AriesSingleton<CharacterAbilityMstModelFactory>
    {
        public CharacterAbilityMstModel Create(CharacterAbilityMstRecord characterAbilityMstRecord)
        {
            return new CharacterAbilityMstModel(characterAbilityMstRecord);
        }
    }
}

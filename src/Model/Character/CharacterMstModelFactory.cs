/*
 * Singleton factory that returns a new CharacterMstModel around the given record on each Create
 * call.
 */
using Alice.Data.Mst;

namespace Alice.Model.Character
{
    public class CharacterMstModelFactory : Aries.Common.AriesSingleton<CharacterMstModelFactory>
    {
        public CharacterMstModel Create(CharacterMstRecord characterMstRecord)
        {
            return new CharacterMstModel(characterMstRecord);
        }
    }
}

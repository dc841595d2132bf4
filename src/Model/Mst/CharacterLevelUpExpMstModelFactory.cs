/*
 * Creates a new CharacterLevelUpExpMstModel around the given record on every call, with no caching
 * or reuse.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.Mst {
    public class CharacterLevelUpExpMstModelFactory : AriesSingleton<CharacterLevelUpExpMstModelFactory> {

        public CharacterLevelUpExpMstModel Create(CharacterLevelUpExpMstRecord characterLevelUpExpMstRecord) {
            var characterLevelUpExpMstModel = new CharacterLevelUpExpMstModel(characterLevelUpExpMstRecord);

            return characterLevelUpExpMstModel;
        }
    }
}

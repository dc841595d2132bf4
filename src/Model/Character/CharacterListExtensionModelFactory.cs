/*
 * Singleton factory that builds a new CharacterListExtensionModel for each record, so each Create
 * also runs the model's character master query.
 */
using Alice.Data.Character;

namespace Alice.Model.Character
{
    public class CharacterListExtensionModelFactory : Aries.Common.AriesSingleton<CharacterListExtensionModelFactory>
    {
        public CharacterListExtensionModel Create(CharacterListExtensionRecord characterListExtensionRecord)
        {
            return new CharacterListExtensionModel(characterListExtensionRecord);
        }
    }
}

/*
 * Singleton factory that wraps a character story master record in a new CharacterStoryMstModel.
 * Both repository queries create their models through it.
 */
using UnityEngine;

using Aries.Common;

using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    /// <summary>
    /// キャラクターストーリーMstモデルのファクトリー.
    /// </summary>
    public class CharacterStoryMstModelFactory : AriesSingleton<CharacterStoryMstModelFactory>
    {
        /// <summary>
        /// キャラクターストーリーMstモデルを生成する
        /// </summary>
        /// <returns>キャラクターストーリーMstモデル.</returns>
        /// <param name="characterStoryMstRecord">キャラクターストーリーMstレコード.</param>
		public CharacterStoryMstModel Create(CharacterStoryMstRecord characterStoryMstRecord)
		{
			return new CharacterStoryMstModel(characterStoryMstRecord);
		}
    }
}

/*
 * Wraps one character story master record and exposes its id, character id, release level and
 * story text as read-only properties. The repository builds these through the factory and filters
 * on CharacterMstId.
 */
using UnityEngine;

using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    /// <summary>
    /// キャラクターストーリーMstモデル.
    /// </summary>
    public class CharacterStoryMstModel
    {
        // 生のデータレコード
        private CharacterStoryMstRecord characterStoryMstRecord;

        /// <summary>
        /// The record is kept as given and every property reads through it, so a null record makes
        /// each getter throw.
        /// </summary>
        public CharacterStoryMstModel(CharacterStoryMstRecord characterStoryMstRecord)
        {
            this.characterStoryMstRecord = characterStoryMstRecord;
        }

        public int CharacterStoryMstId
        {
            get { return this.characterStoryMstRecord.characterStoryMstId; }
        }

        public int CharacterMstId
        {
            get { return this.characterStoryMstRecord.characterMstId; }
        }

        public int ReleaseLevel
        {
            get { return this.characterStoryMstRecord.releaseLevel; }
        }

        public string Story
        {
            get { return this.characterStoryMstRecord.story; }
        }
    }
}

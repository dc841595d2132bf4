/*
 * Read-only model over a character master record. Most getters return a record field unchanged.
 * Four of them cast stored ints to RolePositionType, MotionType, ShaderType and SpineAvatarType
 * with no range check, so an int with no matching enum member comes through as an unnamed enum
 * value.
 */
namespace Alice.Model.Character
{
    public class CharacterMstModel
    {
        /// <summary>
        /// This is the single source for every getter, and nothing is cached or computed apart from
        /// the enum casts.
        /// </summary>
        private Alice.Data.Mst.CharacterMstRecord characterListExtensionRecord;

        public CharacterMstModel(Alice.Data.Mst.CharacterMstRecord characterListExtensionRecord)
        {
            this.characterListExtensionRecord = characterListExtensionRecord;
        }

        /// <summary>
        /// キャラマスターID
        /// </summary>
        public int CharacterMstId
        {
            get { return this.characterListExtensionRecord.characterMstId; }
        }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name
        {
            get { return this.characterListExtensionRecord.name; }
        }

        /// <summary>
        /// キャラユニークID
        /// </summary>
        public int CharacterUniqueId
        {
            get { return this.characterListExtensionRecord.characterUniqueId; }
        }

        /// <summary>
        /// キャラユニーク名
        /// </summary>
        public string CharacterUniqueName
        {
            get { return this.characterListExtensionRecord.characterUniqueName; }
        }

        /// <summary>
        /// キャラユニーク英語
        /// </summary>
        public string CharacterUniqueEnglishName
        {
            get { return this.characterListExtensionRecord.characterUniqueEnglishName; }
        }

        /// <summary>
        /// ポジション
        /// </summary>
        public RolePositionType RolePosition
        {
            get { return (RolePositionType)this.characterListExtensionRecord.rolePosition; }
        }

        /// <summary>
        /// モーションタイプ
        /// </summary>
        public MotionType Motion
        {
            get { return (MotionType)this.characterListExtensionRecord.motionType; }
        }

        /// <summary>
        /// シェイダーのタイプ
        /// </summary>
        public ShaderType SpineAvatar
        {
            // Whatever its name and summary say, this property returns the shaderType field cast
            // to ShaderType.
            get { return (ShaderType)this.characterListExtensionRecord.shaderType; }
        }

        /// <summary>
        /// スパインアバターのタイプ
        /// </summary>
        public SpineAvatarType Shader
        {
            // Returns the spineAvatarType field cast to SpineAvatarType, whatever the property
            // name suggests.
            get { return (SpineAvatarType)this.characterListExtensionRecord.spineAvatarType; }
        }

        /// <summary>
        /// レベルの最大値
        /// </summary>
        public int MaxLevel
        {
            get { return this.characterListExtensionRecord.maxLevel; }
        }

        /// <summary>
        /// 説明
        /// </summary>
        public string Description
        {
            get { return this.characterListExtensionRecord.description; }
        }

        /// <summary>
        /// 得意武器
        /// </summary>
        public int FavoriteWeapon
        {
            // FavoriteWeapon stays a raw int and is not cast to CharacterWeaponType here.
            get { return this.characterListExtensionRecord.favoriteWeapon; }
        }

        /// <summary>
        /// プレイヤー使用フラグ
        /// </summary>
        public bool IsAvailable
        {
            // A stored flag that this model never works out from other fields.
            get { return this.characterListExtensionRecord.isAvailable; }
        }

        /// <summary>
        /// アセットバンドルの名称
        /// </summary>
        public string AssetBundleName
        {
            get { return this.characterListExtensionRecord.assetBundleName; }
        }

        /// <summary>
        /// リソースファイルの名称
        /// </summary>
        public string ResourceName
        {
            get { return this.characterListExtensionRecord.resourceName; }
        }
    }
}

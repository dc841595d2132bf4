namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// レイヤータイプと名前
    /// ここのEnumはGuildVsGuildBattleStage.prefab 以下の線制
    /// </summary>
    public enum LayerType
    {
        /// <summary>
        /// The values follow the layer order under the stage prefab.
        /// </summary>
        BackSprite = 0,             //CharacterStandByBack
        FrontSprite = 1,            //CharacterStandByFront
    }
}

/*
 * Button that stores a character model given to Initialize and hands that same instance to
 * ICharacterPartsPressEventHandler.OnPressCharacter when run. CharacterMstId is read from the
 * stored model.
 */
using Alice.EventHandler.Character;
using Alice.Model.Character;
using Alice.View.Common;

namespace Alice.View.Deck
{
    /// <summary>
    /// キャラステータスボタン.
    /// </summary>
    public class JobDetailButton : BaseButton<ICharacterPartsPressEventHandler>
    {
        /// <summary>
        /// Stays null until Initialize is called, so reading CharacterMstId before then throws.
        /// </summary>
        private CharacterModel characterModel;

        /// <summary>
        /// キャラクターマスタID.
        /// </summary>
        public int CharacterMstId => this.characterModel.CharacterMstId;

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="characterModel">キャラクターモデル情報.</param>
        public void Initialize(
            CharacterModel characterModel)
        {
            // Later calls replace the model, and both Execute and CharacterMstId read the latest
            // one.
            this.characterModel = characterModel;
        }

        /// <summary>
        /// 設定表示.
        /// </summary>
        /// <param name="controller">イベントハンドラ.</param>
        public override void Execute(ICharacterPartsPressEventHandler controller)
        {
            // Passes the stored instance itself, which may be null if Initialize was never called.
            controller.OnPressCharacter(this.characterModel);
        }
    }
}

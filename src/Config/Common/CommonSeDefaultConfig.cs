using RenvaNix.Config;
using RenvaNix.Manager.Sound;
using RenvaNix.Util;

namespace Alice.Config.Common
{
    /// <summary>
    /// The common sound effects all live on the se_common cue sheet; each cue is named after its
    /// type in snake case (SeButtonClick is "se_button_click"). Every getter builds a new value.
    /// </summary>
    public class CommonSeDefaultConfig : ICommonSeConfig
    {
        public const string CueSheetName = "se_common";

        public SoundPlayData GetSoundPlayData(CommonSeType type)
        {
            return create(type.ToString());
        }

        public SoundPlayData SeLoginBonus { get { return create("SeLoginBonus"); } }
        public SoundPlayData SeGuageAnimation { get { return create("SeGuageAnimation"); } }
        public SoundPlayData SeCardMergeAnimation { get { return create("SeCardMergeAnimation"); } }
        public SoundPlayData SeMergeGreatSuccessAnimation { get { return create("SeMergeGreatSuccessAnimation"); } }
        public SoundPlayData SeLimitBreakAnimation { get { return create("SeLimitBreakAnimation"); } }
        public SoundPlayData SeJobMergeAnimation { get { return create("SeJobMergeAnimation"); } }
        public SoundPlayData SeJobLimitBreakAnimation { get { return create("SeJobLimitBreakAnimation"); } }
        public SoundPlayData SeUnlockAnimation { get { return create("SeUnlockAnimation"); } }

        private static SoundPlayData create(string name)
        {
            return new SoundPlayData(CueSheetName, StringUtil.ToSnake(name));
        }
    }
}

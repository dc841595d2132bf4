/*
 * Supplies fixed sound cue pairs through ICleanSoundConfig. Every property getter builds a new
 * SoundPlayData, fills only its cue sheet name and cue name, and returns it. No state is held
 * between reads, so each read yields an independent value and a caller's changes to one never
 * affect another. Most cues come from the se_quest sheet, while SeResult uses se_common and the
 * SeSpecial properties use se_special. In every case the cue name starts with its sheet name
 * followed by an @.
 */
namespace Alice.Config.Clean
{
    using RenvaNix.Manager.Sound;

    /// <summary>
    /// クリーン関連のサウンドコンフィグ.
    /// </summary>
    public class CleanSoundDefaultConfig : ICleanSoundConfig
    {
        /// <inheritdoc/>>
        public SoundPlayData SeStartScene
        {
            get
            {
                // Fields not assigned below keep whatever the SoundPlayData constructor gives
                // them; only the sheet and the cue are filled.
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                // The part before @ in the cue name is the same as the sheet name set on the line
                // above.
                result.cueName = "se_quest@023";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeExpireCombo
        {
            // Same sheet as SeStartScene; these getters share no constant, so each string is
            // written out in its own getter and editing one affects only that property.
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@022";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeCountDown
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@024";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTimeUp
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@026";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeGuageMax
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@027";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeRareMonster
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@028";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget01
        {
            // SeTarget01 through SeTarget08 each set their own cue string in the se_quest sheet;
            // nothing derives a cue from the property's number.
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@031";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget02
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@033";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget03
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@034";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget04
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@035";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget05
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@036";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget06
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@037";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget07
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@038";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeTarget08
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@039";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeDestroyEnemy
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@014";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeResult
        {
            get
            {
                // Changing this cue means changing both lines, since its sheet and cue prefix
                // differ from those of the se_quest getters around it.
                var result = new SoundPlayData();
                result.cueSheetName = "se_common";
                result.cueName = "se_common@030";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeRankupResult
        {
            get
            {
                // Back on the se_quest sheet, unlike SeResult just above it.
                var result = new SoundPlayData();
                result.cueSheetName = "se_quest";
                result.cueName = "se_quest@008";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeSpecial01
        {
            get
            {
                // SeSpecial01 through SeSpecial07 draw from the se_special sheet, with cue numbers
                // running 001 to 007 in the same order as the property numbers.
                var result = new SoundPlayData();
                result.cueSheetName = "se_special";
                result.cueName = "se_special@001";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeSpecial02
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_special";
                result.cueName = "se_special@002";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeSpecial03
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_special";
                result.cueName = "se_special@003";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeSpecial04
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_special";
                result.cueName = "se_special@004";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeSpecial05
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_special";
                result.cueName = "se_special@005";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeSpecial06
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_special";
                result.cueName = "se_special@006";
                return result;
            }
        }

        /// <inheritdoc/>>
        public SoundPlayData SeSpecial07
        {
            get
            {
                var result = new SoundPlayData();
                result.cueSheetName = "se_special";
                result.cueName = "se_special@007";
                return result;
            }
        }
    }
}

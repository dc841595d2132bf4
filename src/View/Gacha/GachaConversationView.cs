/*
 * Plays the navigator dialogue around a gacha result, one line per Next call. SetUI picks the
 * dialogue type from the single or multi draw animation parameters and, unless that type is None,
 * selects the matching lines in serifOrder and loads the voice cue sheet. Each Next stops the
 * previous voice, shows the next line in the balloon at a position set by speaker and placement,
 * and plays its voice. When no lines remain, Next calls End, which stops the voice and hides the
 * balloon.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Net.Http.Gacha;
using Alice.Model.Gacha;
using RenvaNix.Core.Common;
using RenvaNix.Util;
using RenvaNix.Manager.Sound;

namespace Alice.View.Gacha
{
    public class GachaConversationView : MonoBehaviour
    {
        /// <summary>
        /// A naviCharacter equal to this puts the balloon on the left; any other value puts it on
        /// the right.
        /// </summary>
        private const int leftCharacterCode = 2;
        /// <summary>
        /// A serifPosition equal to this puts the balloon high; any other value puts it low.
        /// </summary>
        private const int upSerifCode = 1;

        /// <summary>
        /// Kept as a deferred query, so Count and ElementAt in Next run it again over the source
        /// list on each call.
        /// </summary>
        private IEnumerable<GachaSerifMstModel> serifList;

        private int currentIndex;

        [SerializeField]
        private GachaBalloonView view;

        [SerializeField]
        private GameObject conversationSkipSurface;

        private SoundPlayData currentVoice;

        public void SetUI(GachaExecRes gachaExecRes, GachaMstContainer gachaMstContainer)
        {
            // Cleared first so a type of None leaves no lines from an earlier draw, and the first
            // Next then just ends.
            serifList = null;
            if (gachaExecRes.isSingleGacha)
            {
                if (gachaExecRes.singleGachaAnimationParam.serifType != (int)GachaAnnounceSerifType.None)
                {
                    Init(gachaMstContainer, gachaExecRes.singleGachaAnimationParam.serifType);
                }
            }
            else
            {
                if (gachaExecRes.multiGachaAnimationParam.serifType != (int)GachaAnnounceSerifType.None)
                {
                    Init(gachaMstContainer, gachaExecRes.multiGachaAnimationParam.serifType);
                }
            }
        }

        private void Init(GachaMstContainer gachaMstContainer, int serifType)
        {
            // Lines of other types are filtered out, and ties in serifOrder keep their source
            // order, since OrderBy is stable.
            serifList = gachaMstContainer.GachaSerifMstModelList.Where(item => item.gachaSerifMstRecord.serifType == serifType).OrderBy(item => item.gachaSerifMstRecord.serifOrder);
            currentIndex = 0;
            currentVoice = null;
            // The cue sheet comes from the first record of the whole list, not of the filtered
            // lines.
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(gachaMstContainer.GachaSerifMstModelList.FirstOrDefault().gachaSerifMstRecord.cueSeat, true, false);
        }

        public void End()
        {
            StopCurrentVoice();
            // Because the balloon keeps its old text on an empty string, this only centres it
            // before it is hidden.
            this.view.SetUI(string.Empty, GachaBalloonView.BalloonPosition.None);
            this.view.gameObject.SetActive(false);
        }

        public void Next()
        {
            StopCurrentVoice();

            // This covers both the no-dialogue case and running past the last line, so extra Next
            // calls keep ending harmlessly.
            if (CollectionUtil.IsNullOrEmpty(serifList) || currentIndex >= serifList.Count())
            {
                End();
                return;
            }

            GachaSerifMstModel model = serifList.ElementAt(currentIndex);

            this.view.SetUI(model.gachaSerifMstRecord.serif,
                            GetPosition(model));
            this.view.gameObject.SetActive(true);

            currentVoice = new SoundPlayData(model.gachaSerifMstRecord.cueSeat,
                                             model.gachaSerifMstRecord.cueName);
            SingletonMonoBehaviour<SoundManager>.Instance.Play(currentVoice, false);

            // Advanced only after the line is shown, so currentIndex always points at the next
            // line to display.
            currentIndex++;
        }

        /// <summary>
        /// currentVoice is not cleared after stopping, so a later call asks the sound manager to
        /// stop the same data again.
        /// </summary>
        private void StopCurrentVoice()
        {
            if (!object.ReferenceEquals(null, currentVoice))
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Stop(currentVoice);
            }
        }

        /// <summary>
        /// Example: naviCharacter 2 with serifPosition 1 gives UpLeft; naviCharacter 1 with
        /// serifPosition 2 gives DownRight.
        /// </summary>
        private GachaBalloonView.BalloonPosition GetPosition(GachaSerifMstModel serif)
        {
            if (serif.gachaSerifMstRecord.naviCharacter == leftCharacterCode)
            {
                if (serif.gachaSerifMstRecord.serifPosition == upSerifCode)
                {
                    return GachaBalloonView.BalloonPosition.UpLeft;
                }
                else
                {
                    return GachaBalloonView.BalloonPosition.DownLeft;
                }
            }
            else
            {
                if (serif.gachaSerifMstRecord.serifPosition == upSerifCode)
                {
                    return GachaBalloonView.BalloonPosition.UpRight;
                }
                else
                {
                    return GachaBalloonView.BalloonPosition.DownRight;
                }
            }
        }

        public void SetConversationSkipSurface(bool enable)
        {
            conversationSkipSurface.SetActive(enable);
        }
    }
}

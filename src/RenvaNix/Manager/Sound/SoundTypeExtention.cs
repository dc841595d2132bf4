/*
 * Maps each SoundType to its list of category ids from the resolved ISoundCategoryConfig, each
 * call resolving the config again.
 */
using System.Linq;
using System.Collections.Generic;
using Aries.Common;
using RenvaNix.Config;

namespace RenvaNix.Manager.Sound
{
	public static class SoundTypeExtention {
		public static IEnumerable<int> GetCategories(this SoundType type) {
			switch (type) {
			case SoundType.Bgm:
				return DefaultContainer.Resolve<ISoundCategoryConfig> ().bgmCategory;
			case SoundType.Se:
				return DefaultContainer.Resolve<ISoundCategoryConfig> ().seCategory;
			case SoundType.Voice:
				return DefaultContainer.Resolve<ISoundCategoryConfig> ().voiceCategory;
			}
			// Any SoundType other than Bgm, Se or Voice gets an empty sequence.
			return Enumerable.Empty<int> ();
		}
	}
}

/*
 * Holds a cue sheet name and cue name; the parameterless constructor leaves both null.
 */
using Aries.Common;
using UnityEngine;

namespace RenvaNix.Manager.Sound
{
	public class SoundPlayData {

		public SoundPlayData() {}

		public SoundPlayData(string cueSheetName, string cueName) {
			this.cueSheetName = cueSheetName;
			this.cueName = cueName;
		}

		public string cueSheetName;
		public string cueName;
	}
}

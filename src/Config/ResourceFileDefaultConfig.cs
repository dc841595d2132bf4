/*
 * Resource file locations: the remote URL from EnvironmentDefine, the CRIWARE ACF path, and the
 * list of CRIWARE files.
 */
using RenvaNix.Config;

namespace Alice.Config
{
	public class ResourceFileDefaultConfig : IResourceFileConfig
	{
		public ResourceFileDefaultConfig()
		{
		}

		public string remoteUrl {
			get { return EnvironmentDefine.GetRemoteUrl(); }
		}

		public string acfFileName {
			get { return "cri/PJV_Sound.acf"; }
		}

		public string[] criwareFiles {
			get
			{
				// The list ends with acfFileName, read through the property, so changing that path
				// updates this list too.
				return new string[] {
					"cri/bgm_buildin.acb",
					"cri/bgm_buildin.awb",
					"cri/se_common.acb",
					acfFileName
				};
			}
		}
	}
}

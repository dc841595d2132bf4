using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Alice.Config;
using Alice.View.Common;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;


namespace Alice.Controller.Common {
    /// <summary>
    /// Template
    /// </summary>
    public class TemplateController : BaseController
    {
    }
}

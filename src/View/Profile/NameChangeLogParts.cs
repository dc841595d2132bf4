using Alice.Model.User;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Profile {
  /// <summary>
  /// One row of the user name change log: the date and the old and new names.
  /// </summary>
  public class NameChangeLogParts : MonoBehaviour {
    private const string nameChangeFormat = "{0} → {1}";

    [SerializeField]
    private Text nameChangeDateText;

    [SerializeField]
    private Text nameChangeText;

    public void Initialize(UserNameChangeLogModel userNameChangeLogModel) {
      var record = userNameChangeLogModel.userNameChangeLogRecord;
      nameChangeDateText.text = record.createdTime.ToString(DateUtil.FullDateFormat);
      nameChangeText.text = string.Format(nameChangeFormat, record.fromName, record.toName);
      gameObject.SetActive(true);
    }
  }
}

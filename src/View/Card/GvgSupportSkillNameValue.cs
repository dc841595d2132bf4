/*
 * Copies a support-skill name into its label. A null or empty name is logged as an error and the
 * label keeps what it showed before, so this method cannot clear it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class GvgSupportSkillNameValue : MonoBehaviour
  {
    [SerializeField]
    private Text gvgSupportSkillNameValueText;


    /// <summary>
    /// GVGサポートスキル表示テキスト
    /// </summary>
    /// <param name="gvgSupportSkillNameValueString"></param>
    public void SetGvgSupportSkillNameValueView(string gvgSupportSkillNameValueString)
    {
      if (string.IsNullOrEmpty(gvgSupportSkillNameValueString))
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      gvgSupportSkillNameValueText.text = gvgSupportSkillNameValueString;
    }


  }
}

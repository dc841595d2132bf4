/*
 * Copies a protector-skill name into its label. A null or empty name is logged as an error and
 * returns early, so the label keeps its previous name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class ProtectorSkillNameValue : MonoBehaviour
  {
    [SerializeField]
    private Text protectorSkillNameValueText;


    /// <summary>
    /// プロテクタースキル表示テキスト
    /// </summary>
    /// <param name="protectorSkillNameValueString"></param>
    public void SetProtectorSkillNameValueView(string protectorSkillNameValueString)
    {
      if (string.IsNullOrEmpty(protectorSkillNameValueString))
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      protectorSkillNameValueText.text = protectorSkillNameValueString;
    }


  }
}

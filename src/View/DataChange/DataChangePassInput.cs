/*
 * Input view for the ID and password used by data change. On Start it runs Initialize, which
 * writes the ID field text and a fixed masked password line to the debug log.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.DataChange
{
    // 引継ぎ先にID・PWを打ち込むための入力欄の見た目を担当する
    public class DataChangePassInput : MonoBehaviour
    {
        [SerializeField]
        [Header("引き継ぎ用ID入力")]
        private InputField dataChangeIdInputField; // 引き継ぎ用ID入力欄

        [SerializeField]
        [Header("引き継ぎ用パスワード入力")]
        private InputField dataChangePassReInputField; // 引き継ぎ用パスワード入力欄

        void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetDataChangeIdInputFieldView();
            SetDataChangePassInputFieldView();
        }

        // ID入力欄のText設定
        public void SetDataChangeIdInputFieldView()
        {
            Debug.Log("引き継ぎ用ID入力:" + dataChangeIdInputField.text);
        }

        // パス入力欄のText設定
        public void SetDataChangePassInputFieldView()
        {
            // The password field is never read here; a fixed mask is logged in place of its text.
            Debug.Log("引き継ぎ用パスワード入力:********");
        }
    }
}

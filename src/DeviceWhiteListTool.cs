/*
 * ScriptableObject that encrypts a list of device model names with AGUtil and the fixed KEY, and
 * decrypts text back for checking. Encrypt converts each entry to bytes, encrypts it and writes
 * the results to output, one per line. Decrypt splits decryptView into lines, decrypts each with
 * the same key, and logs the joined result.
 */
using System.Text;
using AG;
using UnityEngine;

/// <summary>
/// 设备白名单加解密脚本, 因为目前服务器那边还没给英文允许的解密ASCII编码
/// 所以暂时本地解密
/// </summary>
public class DeviceWhiteListTool : ScriptableObject
{
    /// <summary>
    /// 加解密的秘钥
    /// </summary>
    public const string KEY = "01001101";// char[]的ASCII码, 因为服务器那边解密时只能对char[]的ASCII码进行解密，目前写死, 不允许改变
    /// <summary>
    /// 设备列表
    /// </summary>
    public string[] list;
    /// <summary>
    /// 加密后的输出
    /// </summary>
    [HideInInspector]
    public string output;
    /// <summary>
    /// 解密预览
    /// </summary>
    [HideInInspector]
    public string decryptView;

    /// <summary>
    /// 加密
    /// </summary>
    public void Encrypt()
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < list.Length; i++)
        {
            sb.Append(GetEncrypt(list[i]));
            // Line breaks go only between entries, so output has no trailing newline and an empty
            // list gives an empty string.
            if (i < list.Length -1)
            {
                sb.AppendLine();
            }
        }
        output = sb.ToString();
    }

    private string GetEncrypt(string deviceModel)
    {
        byte[] transformAsciiBytes = AGUtil.CharToByte(deviceModel.ToCharArray());// 因为目前设备名称为英文, 所以只能先变成ASCII码对应的byte[]数组, 再加密保证正确
        string result = AGUtil.Encrypt(transformAsciiBytes, transformAsciiBytes.Length, KEY);
        return result;
    }

    /// <summary>
    /// 解密
    /// </summary>
    public void Decrypt()
    {
        // Decrypt reads decryptView, not output, so encrypted text must be placed there to preview
        // it.
        StringBuilder sb = new StringBuilder();
        // Splitting on both CR and LF and dropping empty entries makes a CRLF pair count as one
        // break.
        string[] fetchList = decryptView.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);// 不管是区分Windows还是Android换行符的问题
        for (int i = 0; i < fetchList.Length; i++)
        {
            bool error = false;
            sb.Append(AGUtil.Decrypt(fetchList[i], KEY, out error));
            if (i < fetchList.Length - 1)
            {
                sb.AppendLine();
            }
        }
        Debug.Log("Decrypted: " + sb.ToString());
    }
}

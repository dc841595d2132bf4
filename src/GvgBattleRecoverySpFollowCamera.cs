/*
 * Each frame, moves this object to the x and y of frontSpriteCameraPos while keeping its own z.
 */
using UnityEngine;

/// <summary>
/// start演出のハートゲージ追従カメラスクリプト
/// </summary>
public class GvgBattleRecoverySpFollowCamera : MonoBehaviour
{
    [SerializeField]
    private Transform frontSpriteCameraPos;

    private void Update()
    {
        this.transform.position = new Vector3(frontSpriteCameraPos.position.x, frontSpriteCameraPos.position.y, this.transform.position.z);
    }
}

/*
 * Each frame copies weaponEffectPower into the weapon image material's _MMultiplier and glowColort
 * into the glow image material's _Color.
 */
using UnityEngine;
using UnityEngine.UI;

//武器介面動畫 shader 用參數
public class UGUIWeaponMergeShaderController : MonoBehaviour
{
    public Image weaponImage;
    public Image glowMaterial;
    public float weaponEffectPower;
    public Color glowColort;

    private void Update()
    {
        weaponImage.material.SetFloat("_MMultiplier", weaponEffectPower);
        glowMaterial.material.SetColor("_Color", glowColort);
    }
}

/*
 * Fetches this object's material in Start and, when asked, sets its _Intensity to 0.7 or 2 or its
 * _Thickness to a given value.
 */
using UnityEngine;

/// <summary>
/// 该脚本用于切换不同状态下的角色外发光效果
/// </summary>
public class PlayerMaterial : MonoBehaviour
{
    public Material material;//构建变量存储角色所拥有的材质球
    float base_intensity = 0.7f;//该材质球未被击中时的光效强度
    float bright_intensity = 2;//该材质球被击中时的光效强度
    void Start()
    {
        Renderer renderer = GetComponent<Renderer>();
        // Renderer.material gives this renderer its own material instance, so changes made here do
        // not reach other objects sharing the asset.
        material = renderer.material;//获得角色的材质球
    }
    public void SetBaseIntensity()//该方法用于将该材质球的光效强度设置为未被击中状态
    {
        material.SetFloat("_Intensity", base_intensity);
    }
    public void SetBrightIntensity()//该方法用于将该材质球的光效强度策划为被击中状态
    {
        material.SetFloat("_Intensity", bright_intensity);
    }
    public void SetThickness(float Thickness)//该方法用于调整光效的厚度
    {
        material.SetFloat("_Thickness", Thickness);
    }

}

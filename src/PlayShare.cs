using UnityEngine;

/// <summary>
/// 车预制体上的共享引用
/// </summary>
public class PlayShare : MonoBehaviour
{
    //车身材质，"_DiffuseColor" 为车身颜色
    public Material bodyMaterial;
}

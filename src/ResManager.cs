using UnityEngine;

/// <summary>
/// 资源加载
/// </summary>
public class ResManager : Single<ResManager>
{
    /// <summary>
    /// The path is relative to a Resources folder, without extension.
    /// </summary>
    public Object LoadPrefab(string path)
    {
        return Resources.Load(path);
    }
}

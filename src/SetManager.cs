/*
 * Holds game settings in a Set object behind properties and applies some of them to scene objects
 * registered in two lists. The constructor points the static Instance field at itself and creates
 * empty lists that other code fills with AudioSource and GameObject entries. Setting SoundMute
 * stores the flag and mutes or unmutes every live audio source. UseMirrors only stores its flag,
 * while SetUseMirrors toggles the mirror objects without storing it.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 设置管理类,设置声音，特效，游戏等级等
/// </summary>
public class SetManager
{
    public static SetManager Instance;

    //设置数据
    private Set set;

    //音频组件
    public List<AudioSource> audioList;

    //反射
    public List<GameObject> mirrorList;

    public SetManager()
    {
        // Each new instance replaces the static reference, so the one constructed last is what
        // Instance returns.
        Instance = this;
        set = new Set();
        set.isFrist = true;
        audioList = new List<AudioSource>();
        mirrorList = new List<GameObject>();
    }

    /// <summary>
    /// 设置得分
    /// </summary>
    public int RateNum
    {
        set { this.set.RateNum = value; }
        get { return set.RateNum; }
    }
    /// <summary>
    /// 设置声音
    /// </summary>
    public bool SoundMute
    {
        set 
        {
            set.Mute = value;
            // SetMetu also writes set.Mute, so the flag is stored twice.
            SetMetu(value);
        }
        get { return set.Mute; }
    }

    /// <summary>
    /// 是否使用反射
    /// </summary>
    public bool UseMirrors
    {
        set { set.UseMirrors = value; }
        get { return set.UseMirrors; }

    }


    /// <summary>
    /// 设置视野模式
    /// </summary>
    public int CameraType
    {
        set { set.CameraPoint = value; }
        get { return set.CameraPoint; }

    }

    /// <summary>
    /// 手柄类型
    /// </summary>
    public int ControlType
    {
        set { set.ControlType = value; }
        get { return set.ControlType; }

    }

    private void SetMetu(bool b)
    {
        for (int i = 0; i < audioList.Count; i++)
        {
            // Unity's bool conversion skips entries that are null or whose objects have been
            // destroyed.
            if (audioList[i])
            {
                audioList[i].mute = b;
            }
        }
        set.Mute = b;
    }


    /// <summary>
    /// 设置 反射
    /// </summary>
    /// <param name="b"></param>
    public void SetUseMirrors(bool b)
    {
        for (int i = 0; i < mirrorList.Count; i++)
        {
            //存在
            if (mirrorList[i])
            {
                // This leaves set.UseMirrors unchanged.
                mirrorList[i].gameObject.SetActive(b);
            }
        }
    }

}

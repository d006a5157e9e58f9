/*
 * Keeps the first GameContext across scene loads and destroys later copies. The one-time
 * construction of the global managers happens in that first Awake.
 */
using UnityEngine;

/// <summary>
/// 游戏入口（车库场景），跨场景保留；第一次启动时创建各个管理类
/// </summary>
public class GameContext : MonoBehaviour
{
    public static GameContext gameContext;

    //每辆车的预制体，下标为车的 id
    public GameObject[] prefabs;

    void Awake()
    {
        if (gameContext != null)
        {
            // A reload of the entry scene brings a second copy, which removes itself here before
            // it can recreate the managers.
            Destroy(gameObject);
            return;
        }
        gameContext = this;
        DontDestroyOnLoad(gameObject);
        // These objects are created only for their constructors' side effects; CarManager's, for
        // example, stores itself in its static Instance.
        new PlayerManager();
        new MapManager();
        new SetManager();
        new CarManager();
    }
}

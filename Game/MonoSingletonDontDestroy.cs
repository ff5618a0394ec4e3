/*
 * Gives each subclass T one instance that survives scene loads: the first Awake claims Instance,
 * and later copies remove themselves.
 */
using UnityEngine;

/// <summary>
/// 切换场景不销毁的单例：第一个实例保留，之后的实例销毁自己
/// </summary>
public class MonoSingletonDontDestroy<T> : MonoBehaviour where T : MonoSingletonDontDestroy<T>
{
    public static T Instance;

    protected virtual void Awake()
    {
        if (Instance != null && Instance != this)
        {
            // This removes the whole GameObject, not only this component.
            Destroy(gameObject);
            return;
        }
        Instance = (T)this;
        DontDestroyOnLoad(gameObject);
    }
}

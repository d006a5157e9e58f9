/*
 * Offers two singleton bases: Single<T> lazily creates one instance of a plain class, and
 * SingleMono<T> exposes the MonoBehaviour whose Awake ran most recently.
 */
using System;
using UnityEngine;

public class Single<T> where T : class, new()
{
    
    private static T m_instance;
    private static readonly object m_lock = new object();

    public static T Instance
    {
        get
        {
            // The outer check skips the lock once the instance exists; the inner check stops two
            // threads that both saw null from each creating an instance.
            if (m_instance == null)
            {
                lock (m_lock)
                {
                    if (m_instance == null)
                    {
                        m_instance = Activator.CreateInstance<T>();
                    }
                }
            }
            return m_instance;
        }
    }
}
public class SingleMono<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { private set; get; }

    protected virtual void Awake()
    {
        // Subclasses that override Awake must call this base method or Instance stays null; a
        // later Awake replaces any earlier instance.
        Instance = this as T;
    }
}

/*
 * Generic singleton bases and small value types. MonoSingleton resolves its component on first
 * access or in Awake and calls Init once when the instance is set. Singleton lazily creates a
 * plain object with new T(). FRange and IRange return random values in inclusive ranges, and Pair
 * holds two values.
 */
using UnityEngine;
using System;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{

    private static T m_Instance;
    public static T instance
    {
        get
        {
            // Lookup order is the first loaded object of type T, then the components under the
            // "Game" object, inactive ones included, taking the first.
            if (m_Instance == null)
            {
                /// if not inited, find in game scene.
                m_Instance = FindObjectOfType(typeof(T)) as T;
                /// find in all scene.
                if (m_Instance == null) {
                    T[] instances = GameObject.Find("Game").GetComponentsInChildren<T>(true);
                    // If "Game" is missing or has no T, this line throws instead of returning
                    // null.
                    m_Instance = instances [0];
                }
                /// init by return singleton
                m_Instance.Init();
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        /// awake 
        if (m_Instance == null)
        {
            // A component registers only if no instance exists yet, so a later duplicate keeps the
            // existing instance and Init is not run again.
            m_Instance = this as T;
            m_Instance.Init();
        }
    }

    public virtual void Init()
    {
    }

    /// <summary>
    /// Clearing the static field on quit lets the next run look the instance up again.
    /// </summary>
    void OnApplicationQuit ()
    {
        /// destory 
        m_Instance = null;
    }
}
public abstract class Singleton<T> where T : new ()
{

    private static T m_Instance;

    protected Singleton ()
    {
    }

    public static T instance
    {
        get
        {

            if (m_Instance == null) {
                m_Instance = new T();
            }
            return m_Instance;
        }
    }
}
public class FRange
{
	public FRange ()
	{
		this.min = 0f;
		this.max = 0f;
	}

	public FRange (float min, float max)
	{
		this.min = min;
		this.max = max;
	}
	
	public float min { get; private set; }
	public float max { get; private set; }

	public float Rand ()
	{
		// The float overload of Random.Range includes both ends, so equal bounds, as in the
		// mountain layers, always return that one value.
		return UnityEngine.Random.Range (min, max);
	}
}
public class IRange
{
	public IRange ()
	{
		this.min = 0;
		this.max = 0;
	}

	public IRange (int min, int max)
	{
		this.min = min;
		this.max = max;
	}
	
	public int min { get; private set; }
	public int max { get; private set; }

	public int Rand ()
	{
		// The int overload excludes its upper bound, so adding 1 makes max inclusive: IRange(1, 3)
		// yields 1, 2 or 3.
		return UnityEngine.Random.Range (min, max + 1);
	}
}
public class Pair<T1, T2>
{
	public Pair (T1 val1, T2 val2)
	{
		this.val1 = val1;
		this.val2 = val2;
	}

	public T1 val1;
	public T2 val2;
}

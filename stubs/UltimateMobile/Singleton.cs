// Stand-in for Stan's Assets' SA.Common.Pattern.Singleton<T>: the one T of the program, made on
// first use on a new object kept across scene loads (made again after Engine.Reset destroyed it).
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T mInstance;

		static Singleton()
		{
			Engine.OnReset += () => mInstance = null;
		}

		public static T instance
		{
			get
			{
				if (mInstance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<T>();
				}
				return mInstance;
			}
		}

		public static T Instance { get { return instance; } }
	}
}

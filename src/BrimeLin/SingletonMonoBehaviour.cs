/*
 * Lazy per-type singleton: the first Instance access builds a new GameObject named after T, adds
 * T, runs the OnCreate hook and marks it DontDestroyOnLoad so it survives scene loads. Only this
 * getter assigns the static field, so a T placed in a scene beforehand is not what Instance
 * returns.
 */
using UnityEngine;

namespace BrimeLin
{
    /// <summary>
    /// シングルトンMonoBehaviour.
    /// <para>シーンをまたいで使用できる</para>
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour
           where T : MonoBehaviour
    {
        // インスタンス
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).FullName).AddComponent<T>();
                    if (instance is SingletonMonoBehaviour<T>)
                    {
                        ((instance as SingletonMonoBehaviour<T>)).OnCreate();
                    }

                    // シーン遷移しても破棄しない
                    DontDestroyOnLoad(instance);
                }
                return instance;
            }
        }
        /// <summary>
        /// オブジェクト生成時に呼ばれる
        /// </summary>
        protected virtual void OnCreate() { }
    }
}

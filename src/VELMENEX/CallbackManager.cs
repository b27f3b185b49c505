/*
 * Stores CallbackInfo objects in a static table under GUID keys and keeps one persistent object
 * that runs them: Set files a callback and returns its key, and ExternCallback takes a
 * 'key|EventType name|result' string, runs that callback and removes its entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace VELMENEX{
    //guid自动
    public class Guid {
        /// <summary>
        /// The "n" format gives 32 hex digits without hyphens, so keys never contain the '|' that
        /// ExternCallback splits on.
        /// </summary>
        public static string New() {
            return System.Guid.NewGuid().ToString("n");
        }
    }

    public class CallbackManager : MonoBehaviour
    {
        static CallbackManager ins;
        /// <summary>
        /// Runs before the first scene loads; DontDestroyOnLoad keeps the object across scene
        /// changes.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void Init()
        {
            if (ins == null)
            {
                ins = new GameObject("CallbackManager").AddComponent<CallbackManager>();
                DontDestroyOnLoad(ins);
            }
        }
        void ExternCallback(string msg)
        {
            string[] s = msg.Split('|');
            string name = s[0];
            string enumEventType = s[1];
            string result = s[2];
            Debug.Log("ExternCallback = " + name + " - " + enumEventType + " - " + result);
            // A message like 'key|name|' splits into three parts with an empty result, so Run gets
            // no argument.
            if (string.IsNullOrEmpty(result))
            {
                Get(name).Run((EventType)System.Enum.Parse(typeof(EventType), enumEventType));
            }
            else
            {
                Get(name).Run<string>((EventType)System.Enum.Parse(typeof(EventType), enumEventType), result);
            }
            callbacks.Remove(name);
        }
        static System.Collections.Hashtable callbacks = new System.Collections.Hashtable();
        public static string Set(CallbackInfo cbi)
        {
            string guid = Guid.New();
            callbacks[guid] = cbi;
            return guid;
        }
        public static CallbackInfo Get(string guid)
        {
            // An unknown key yields a new empty CallbackInfo, never null.
            CallbackInfo cbi = callbacks[guid] as CallbackInfo;
            if(cbi == null)
            {
                cbi = new CallbackInfo();
            }
            return cbi;
        }
    }

}

// Not Unity API: the host's part that Unity itself plays, for the start and the tests: the
// BeforeSceneLoad methods, one frame of a given length, and the reset of the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<Coroutine> routines = new List<Coroutine>();

        public static void RunBeforeSceneLoad()
        {
            var methods = typeof(EngineHost).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
            foreach (var method in methods)
            {
                if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == RuntimeInitializeLoadType.BeforeSceneLoad)
                    method.Invoke(null, null);
            }
        }

        /// <summary>Start once, then Update, of each active and enabled script; then the coroutines that are due.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.now += seconds;
            var live = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var behaviour in live) behaviour.StartOnce();
            foreach (var behaviour in live) behaviour.Call("Update");
            foreach (var routine in routines.Where(r => r.resumeAt <= Time.time).ToList()) routine.Step();
        }

        /// <summary>Drops every object and coroutine but those kept by DontDestroyOnLoad.</summary>
        public static void ResetScene()
        {
            GameObject.scene.RemoveAll(g => !g.kept);
            routines.RemoveAll(r => !r.owner.gameObject.kept);
        }
    }
}

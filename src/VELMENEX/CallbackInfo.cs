using System;
using System.Collections;

namespace VELMENEX
{
    /// <summary>
    /// 一次原生调用的回调,每种事件一个
    /// </summary>
    public class CallbackInfo
    {
        Hashtable callbacks = new Hashtable();

        public void Add(EventType eventType, Action callback)
        {
            callbacks[eventType] = callback;
        }

        public void Add<T>(EventType eventType, Action<T> callback)
        {
            callbacks[eventType] = callback;
        }

        // An event with no callback, or one of another form, does nothing.
        public void Run(EventType eventType)
        {
            (callbacks[eventType] as Action)?.Invoke();
        }

        public void Run<T>(EventType eventType, T result)
        {
            (callbacks[eventType] as Action<T>)?.Invoke(result);
        }
    }
}

// Stand-in for Opsive's EventHandler: calls the handlers registered for an object and an event name.
using System;
using System.Collections.Generic;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// No UnregisterEvent here, unlike Opsive's EventHandler, so handlers stay registered for good.
    /// </summary>
    public static class EventHandler
    {
        private static Dictionary<object, Dictionary<string, List<Delegate>>> handlers = new Dictionary<object, Dictionary<string, List<Delegate>>>();

        public static void RegisterEvent<T>(object obj, string eventName, Action<T> handler)
        {
            Dictionary<string, List<Delegate>> events;
            if (!handlers.TryGetValue(obj, out events))
            {
                events = new Dictionary<string, List<Delegate>>();
                handlers[obj] = events;
            }
            List<Delegate> list;
            if (!events.TryGetValue(eventName, out list))
            {
                list = new List<Delegate>();
                events[eventName] = list;
            }
            list.Add(handler);
        }

        public static void ExecuteEvent<T>(object obj, string eventName, T arg)
        {
            Dictionary<string, List<Delegate>> events;
            List<Delegate> list;
            if (!handlers.TryGetValue(obj, out events) || !events.TryGetValue(eventName, out list))
                return;
            foreach (Delegate handler in list.ToArray())
                ((Action<T>)handler)(arg);
        }
    }
}

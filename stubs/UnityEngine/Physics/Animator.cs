// Stand-in for UnityEngine.Animator and AnimatorStateInfo: keeps its parameters and the state last played.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public bool applyRootMotion;

        // The run-time state lives outside the component's fields, so an Instantiate copy starts fresh, as in Unity.
        class State
        {
            public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
            public readonly Dictionary<string, int> ints = new Dictionary<string, int>();
            // Bools and triggers: a trigger stays set until ResetTrigger, as there is no state machine to use it up.
            public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
            public string stateName = "";
        }

        static readonly ConditionalWeakTable<Animator, State> states = new ConditionalWeakTable<Animator, State>();

        State state { get { return states.GetOrCreateValue(this); } }

        public void SetFloat(string name, float value) { state.floats[name] = value; }
        public float GetFloat(string name) { float v; return state.floats.TryGetValue(name, out v) ? v : 0f; }
        public void SetInteger(string name, int value) { state.ints[name] = value; }
        public int GetInteger(string name) { int v; return state.ints.TryGetValue(name, out v) ? v : 0; }
        public void SetBool(string name, bool value) { state.bools[name] = value; }
        public bool GetBool(string name) { bool v; return state.bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { state.bools[name] = true; }
        public void ResetTrigger(string name) { state.bools[name] = false; }

        public void Play(string stateName) { state.stateName = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state.stateName); }
    }

    public struct AnimatorStateInfo
    {
        readonly string m_Name;

        internal AnimatorStateInfo(string name) { m_Name = name; }

        // The state's own name or its path under the base layer.
        public bool IsName(string name) { return name == m_Name || name == "Base Layer." + m_Name; }
    }
}

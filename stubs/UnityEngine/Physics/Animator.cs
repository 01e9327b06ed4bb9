// Stand-in for UnityEngine.Animator and AnimatorStateInfo: keeps its parameters and the state last played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public bool applyRootMotion;

        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        // Bools and triggers: a trigger stays set until ResetTrigger, as there is no state machine to use it up.
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string stateName = "";

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { bools[name] = true; }
        public void ResetTrigger(string name) { bools[name] = false; }

        public void Play(string stateName) { this.stateName = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(stateName); }
    }

    public struct AnimatorStateInfo
    {
        readonly string m_Name;

        internal AnimatorStateInfo(string name) { m_Name = name; }

        // The state's own name or its path under the base layer.
        public bool IsName(string name) { return name == m_Name || name == "Base Layer." + m_Name; }
    }
}

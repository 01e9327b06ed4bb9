// Stand-in for Behavior Designer's BehaviorTree: keeps its variables by name and its enabled state.
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour
    {
        private Dictionary<string, SharedVariable> variables = new Dictionary<string, SharedVariable>();

        public SharedVariable GetVariable(string name)
        {
            SharedVariable variable;
            variables.TryGetValue(name, out variable);
            return variable;
        }

        public void SetVariableValue(string name, object value)
        {
            SharedVariable variable = GetVariable(name);
            if (variable == null)
            {
                variable = new SharedObject();
                variables[name] = variable;
            }
            variable.SetValue(value);
        }
    }
}

// Stand-in for Behavior Designer's task namespaces, which src/ imports without using anything from them.
namespace BehaviorDesigner.Runtime.Tasks
{
    internal class Placeholder
    {
    }
}

namespace BehaviorDesigner.Runtime.Tasks.Unity.UnityGameObject
{
    internal class Placeholder
    {
    }
}

// Stand-in for UnityEngine.EventSystems.PointerEventData: a touch or click handed to UI handlers (the namespace
// is imported by src/; nothing of it is read).
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}

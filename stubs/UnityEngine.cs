// Stand-in for the Unity engine: only the base class that the plug-in's types derive from.
namespace UnityEngine
{
  public class MonoBehaviour
  {
  }
}

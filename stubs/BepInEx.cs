// Stand-in for the BepInEx mod loader: only the types that src/Main.cs uses.
using System;
using UnityEngine;

namespace BepInEx
{
  public abstract class BaseUnityPlugin : MonoBehaviour
  {
  }

  [AttributeUsage(AttributeTargets.Class)]
  public class BepInPlugin : Attribute
  {
    public BepInPlugin(string guid, string name, string version)
    {
    }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public class BepInDependency : Attribute
  {
    public enum DependencyFlags
    {
      HardDependency = 1
    }

    public BepInDependency(string guid, DependencyFlags flags)
    {
    }
  }
}

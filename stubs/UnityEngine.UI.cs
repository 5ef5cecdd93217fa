// Part of the plain stand-in for the Unity engine: the scripts name this namespace and use nothing in it.
namespace UnityEngine.UI { }

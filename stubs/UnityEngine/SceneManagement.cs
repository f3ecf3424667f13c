// A stand-in for the Unity engine: the namespace that two scripts import.
namespace UnityEngine.SceneManagement
{
   /// <summary>
   /// A loaded scene.
   /// </summary>
   public struct Scene
   {
   }
}

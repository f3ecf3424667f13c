// A stand-in for the Unity engine: components and the behaviours that scripts derive from.
using System;

namespace UnityEngine
{
   /// <summary>
   /// A part of a GameObject.
   /// </summary>
   public class Component : Object
   {
      internal GameObject owner;

      public GameObject gameObject { get { return owner; } }

      public Transform transform { get { return owner.transform; } }

      /// <summary>
      /// The Light on the same object, or null.
      /// </summary>
      public Light light { get { return (Light)GetComponent(typeof(Light)); } }

      public Component GetComponent(Type type)
      {
         return owner.GetComponent(type);
      }
   }

   /// <summary>
   /// A component that can be enabled.
   /// </summary>
   public class Behaviour : Component
   {
   }

   /// <summary>
   /// The base of scripts; the engine calls their Awake, Start, FixedUpdate, Update and OnGUI.
   /// </summary>
   public class MonoBehaviour : Behaviour
   {
      /// <summary>
      /// Whether Start has run.
      /// </summary>
      internal bool started;
   }

   /// <summary>
   /// Position and rotation of a GameObject, in world space (there is no parenting).
   /// </summary>
   public sealed class Transform : Component
   {
      public Vector3 position;

      public Quaternion localRotation = Quaternion.identity;
   }

   /// <summary>
   /// A light; only its colour is kept.
   /// </summary>
   public sealed class Light : Behaviour
   {
      public Color color = new Color(1f, 1f, 1f);
   }

   /// <summary>
   /// An axis-aligned box in world space, centred at center from the object's position.
   /// </summary>
   public sealed class BoxCollider : Component
   {
      public Vector3 center;

      public Vector3 size = new Vector3(1f, 1f, 1f);
   }

   /// <summary>
   /// A camera with a 60 degree vertical field of view.
   /// </summary>
   public sealed class Camera : Behaviour
   {
      /// <summary>
      /// The first live Camera in the scene.
      /// </summary>
      public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

      /// <summary>
      /// A ray from the camera through a screen point (pixels, from the bottom left).
      /// </summary>
      public Ray ScreenPointToRay(Vector3 point)
      {
         float tan = (float)Math.Tan(Math.PI / 6.0);
         float x = (point.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height;
         float y = (point.y / Screen.height * 2f - 1f) * tan;
         return new Ray(transform.position, transform.localRotation * new Vector3(x, y, 1f));
      }
   }

   /// <summary>
   /// Plays a clip; a sound played is recorded by its clip's name.
   /// </summary>
   public sealed class AudioSource : Behaviour
   {
      public AudioClip clip;

      public void Play()
      {
         Engine.PlaySound(clip);
      }

      public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
      {
         Engine.PlaySound(clip);
      }
   }

   /// <summary>
   /// A sound; it has a name and no content.
   /// </summary>
   public sealed class AudioClip : Object
   {
   }

   /// <summary>
   /// The listener's master volume.
   /// </summary>
   public static class AudioListener
   {
      public static float volume = 1f;
   }
}

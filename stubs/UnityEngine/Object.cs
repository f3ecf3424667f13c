// A stand-in for the Unity engine: the base of everything the engine owns.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
   /// <summary>
   /// Base class of engine objects. A destroyed object equals null.
   /// </summary>
   public class Object
   {
      /// <summary>
      /// The object's name.
      /// </summary>
      public string name { get; set; }

      /// <summary>
      /// Whether Destroy has taken effect on this object.
      /// </summary>
      internal bool destroyed;

      private static bool IsNull(Object o)
      {
         return ReferenceEquals(o, null) || o.destroyed;
      }

      public static implicit operator bool(Object o)
      {
         return !IsNull(o);
      }

      public static bool operator ==(Object a, Object b)
      {
         if (IsNull(a) || IsNull(b))
            return IsNull(a) && IsNull(b);
         return ReferenceEquals(a, b);
      }

      public static bool operator !=(Object a, Object b)
      {
         return !(a == b);
      }

      public override bool Equals(object other)
      {
         return other is Object o && this == o;
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      /// <summary>
      /// The first live object of the type in the scene, or null.
      /// </summary>
      public static Object FindObjectOfType(Type type)
      {
         Object[] found = FindObjectsOfType(type);
         return found.Length > 0 ? found[0] : null;
      }

      /// <summary>
      /// Every live object of the type in the scene, in creation order.
      /// </summary>
      public static Object[] FindObjectsOfType(Type type)
      {
         List<Object> found = new List<Object>();
         foreach (GameObject go in Engine.sceneObjects)
         {
            if (go.destroyed)
               continue;
            if (type.IsInstanceOfType(go))
               found.Add(go);
            foreach (Component c in go.components)
               if (!c.destroyed && type.IsInstanceOfType(c))
                  found.Add(c);
         }
         return found.ToArray();
      }

      /// <summary>
      /// Destroys the object at the end of the frame.
      /// </summary>
      public static void Destroy(Object obj)
      {
         if (obj)
            Engine.pendingDestroys.Add(obj);
      }

      /// <summary>
      /// Keeps the object, or a component's whole GameObject, through level loads.
      /// </summary>
      public static void DontDestroyOnLoad(Object obj)
      {
         GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
         if (go != null)
            go.keepOnLoad = true;
      }

      /// <summary>
      /// Copies the object into the scene where the original stands.
      /// </summary>
      public static Object Instantiate(Object original)
      {
         Transform t = (original as GameObject ?? ((Component)original).gameObject).transform;
         return Instantiate(original, t.position, t.localRotation);
      }

      /// <summary>
      /// Copies the whole GameObject of the original into the scene at the position and rotation
      /// given, and returns the copy's counterpart of the original.
      /// </summary>
      public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
      {
         GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
         GameObject copy = new GameObject(source.name);
         copy.layer = source.layer;
         copy.transform.position = position;
         copy.transform.localRotation = rotation;
         foreach (Component c in source.components)
         {
            Component clone = (Component)c.MemberwiseClone();
            clone.owner = copy;
            copy.components.Add(clone);
         }
         // Awake runs once the whole copy is made.
         foreach (Component c in copy.components.ToArray())
            Engine.Added(c);
         if (original is GameObject)
            return (T)(Object)copy;
         return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
      }
   }
}

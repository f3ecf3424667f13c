// A stand-in for the Unity engine: the object that carries components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
   /// <summary>
   /// An object in a scene, or a prefab outside it, that carries a Transform and components.
   /// </summary>
   public sealed class GameObject : Object
   {
      /// <summary>
      /// The object's layer.
      /// </summary>
      public int layer;

      /// <summary>
      /// The object's Transform.
      /// </summary>
      public Transform transform { get; }

      /// <summary>
      /// The components besides the Transform, in the order they were added.
      /// </summary>
      internal readonly List<Component> components = new List<Component>();

      /// <summary>
      /// Whether DontDestroyOnLoad kept this object.
      /// </summary>
      internal bool keepOnLoad;

      /// <summary>
      /// Whether the object is in the scene rather than a prefab.
      /// </summary>
      internal readonly bool inScene;

      /// <summary>
      /// Makes an object in the scene.
      /// </summary>
      public GameObject(string name) : this(name, true)
      {
      }

      internal GameObject(string name, bool inScene)
      {
         this.name = name;
         this.inScene = inScene;
         transform = new Transform { owner = this };
         if (inScene)
            Engine.sceneObjects.Add(this);
      }

      /// <summary>
      /// Adds a component; in the scene, its Awake runs at once.
      /// </summary>
      public T AddComponent<T>() where T : Component, new()
      {
         T component = new T { owner = this };
         components.Add(component);
         Engine.Added(component);
         return component;
      }

      /// <summary>
      /// The first component of the type, or null.
      /// </summary>
      public T GetComponent<T>() where T : Component
      {
         return (T)GetComponent(typeof(T));
      }

      /// <summary>
      /// The first component of the type, or null.
      /// </summary>
      public Component GetComponent(Type type)
      {
         if (type.IsInstanceOfType(transform))
            return transform;
         foreach (Component c in components)
            if (c && type.IsInstanceOfType(c))
               return c;
         return null;
      }
   }
}

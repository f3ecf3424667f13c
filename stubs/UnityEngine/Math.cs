// A stand-in for the Unity engine: vectors, rotations, rects, colours and rays.
using System;

namespace UnityEngine
{
   public struct Vector2
   {
      public float x;
      public float y;

      public Vector2(float x, float y)
      {
         this.x = x;
         this.y = y;
      }

      public static implicit operator Vector2(Vector3 v)
      {
         return new Vector2(v.x, v.y);
      }
   }

   public struct Vector3
   {
      public float x;
      public float y;
      public float z;

      public Vector3(float x, float y, float z)
      {
         this.x = x;
         this.y = y;
         this.z = z;
      }

      public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
      public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
      public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
      public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

      public static Vector3 operator +(Vector3 a, Vector3 b)
      {
         return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
      }

      public static Vector3 operator *(Vector3 a, float d)
      {
         return new Vector3(a.x * d, a.y * d, a.z * d);
      }
   }

   /// <summary>
   /// A rotation.
   /// </summary>
   public struct Quaternion
   {
      public float x;
      public float y;
      public float z;
      public float w;

      public Quaternion(float x, float y, float z, float w)
      {
         this.x = x;
         this.y = y;
         this.z = z;
         this.w = w;
      }

      public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

      private static Quaternion AngleAxis(float degrees, float ax, float ay, float az)
      {
         double half = degrees * Math.PI / 360.0;
         float s = (float)Math.Sin(half);
         return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
      }

      /// <summary>
      /// Turns z degrees about z, then x about x, then y about y.
      /// </summary>
      public static Quaternion Euler(float x, float y, float z)
      {
         return AngleAxis(y, 0f, 1f, 0f) * AngleAxis(x, 1f, 0f, 0f) * AngleAxis(z, 0f, 0f, 1f);
      }

      public static Quaternion operator *(Quaternion a, Quaternion b)
      {
         return new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
      }

      public static Vector3 operator *(Quaternion q, Vector3 v)
      {
         Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
         return new Vector3(r.x, r.y, r.z);
      }
   }

   /// <summary>
   /// A GUI transform; nothing is rendered, so it holds nothing.
   /// </summary>
   public struct Matrix4x4
   {
      /// <summary>
      /// Unlike Unity, which builds a translation, rotation and scale matrix from the three
      /// arguments, this stub ignores them and always returns a default matrix.
      /// </summary>
      public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
      {
         return new Matrix4x4();
      }
   }

   public struct Rect
   {
      public float x;
      public float y;
      public float width;
      public float height;

      public Rect(float x, float y, float width, float height)
      {
         this.x = x;
         this.y = y;
         this.width = width;
         this.height = height;
      }
   }

   public struct Color
   {
      public float r;
      public float g;
      public float b;
      public float a;

      public Color(float r, float g, float b) : this(r, g, b, 1f)
      {
      }

      public Color(float r, float g, float b, float a)
      {
         this.r = r;
         this.g = g;
         this.b = b;
         this.a = a;
      }

      /// <summary>
      /// Blends from a to b by t, held within 0 to 1.
      /// </summary>
      public static Color Lerp(Color a, Color b, float t)
      {
         t = Math.Clamp(t, 0f, 1f);
         return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
      }
   }

   public static class Mathf
   {
      public static float Abs(float f)
      {
         return Math.Abs(f);
      }

      /// <summary>
      /// 1 for zero or more, else -1.
      /// </summary>
      public static float Sign(float f)
      {
         return f >= 0f ? 1f : -1f;
      }
   }

   public struct Ray
   {
      public Vector3 origin;
      public Vector3 direction;

      public Ray(Vector3 origin, Vector3 direction)
      {
         this.origin = origin;
         float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
         // A zero direction gives length 0, so every component becomes NaN here; Unity's
         // normalisation would give a zero vector instead.
         this.direction = direction * (1f / length);
      }
   }

   public struct RaycastHit
   {
      public Transform transform;
      public Vector3 point;
   }

   /// <summary>
   /// Rays against the BoxColliders in the scene.
   /// </summary>
   public static class Physics
   {
      public static bool Raycast(Ray ray, out RaycastHit hitInfo)
      {
         return Raycast(ray, out hitInfo, float.PositiveInfinity);
      }

      /// <summary>
      /// The nearest hit within the distance; a ray that starts inside a box hits it where it starts.
      /// </summary>
      public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
      {
         hitInfo = new RaycastHit();
         float best = float.PositiveInfinity;
         foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
         {
            Vector3 c = box.transform.position + box.center;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
            float[] hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
            // enter starts at 0, so a box behind the origin is never hit, and a box around the
            // origin is hit at distance 0. Unity's Raycast does not report a collider that the ray
            // starts inside.
            float enter = 0f, exit = float.PositiveInfinity;
            for (int i = 0; i < 3 && enter <= exit; i++)
            {
               if (d[i] == 0f)
               {
                  if (o[i] < lo[i] || o[i] > hi[i])
                     exit = -1f;
                  continue;
               }
               float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
               enter = Math.Max(enter, Math.Min(t1, t2));
               exit = Math.Min(exit, Math.Max(t1, t2));
            }
            if (enter <= exit && enter <= maxDistance && enter < best)
            {
               best = enter;
               hitInfo.transform = box.transform;
               hitInfo.point = ray.origin + ray.direction * enter;
            }
         }
         return hitInfo.transform != null;
      }
   }
}

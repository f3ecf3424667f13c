// A stand-in for the Unity engine: immediate-mode GUI that records what it draws instead of
// rendering it.
namespace UnityEngine
{
   public class Texture : Object
   {
   }

   /// <summary>
   /// A placeholder image: a name and no content.
   /// </summary>
   public class Texture2D : Texture
   {
      public Texture2D(int width, int height)
      {
      }
   }

   public sealed class GUISkin : Object
   {
   }

   public sealed class GUIStyleState
   {
      public Texture2D background;
   }

   public sealed class GUIStyle
   {
      public GUIStyleState normal = new GUIStyleState();

      /// <summary>
      /// The skin's style of that name; styles only name themselves here.
      /// </summary>
      public static implicit operator GUIStyle(string styleName)
      {
         return new GUIStyle();
      }
   }

   /// <summary>
   /// Records the text of labels and text areas, buttons as [text] and textures as [name].
   /// </summary>
   public static class GUI
   {
      public static Matrix4x4 matrix;

      public static GUISkin skin;

      public static int depth;

      public static Color color;

      public static void Label(Rect position, string text, GUIStyle style)
      {
         Engine.Draw(text);
      }

      public static string TextArea(Rect position, string text)
      {
         Engine.Draw(text);
         return text;
      }

      /// <summary>
      /// True once, in the frame in which the driver presses the button with this text.
      /// </summary>
      public static bool Button(Rect position, string text)
      {
         Engine.Draw("[" + text + "]");
         if (Engine.pressedButton != text)
            return false;
         Engine.pressedButton = null;
         return true;
      }

      public static void DrawTexture(Rect position, Texture image)
      {
         if (image != null)
            Engine.Draw("[" + image.name + "]");
      }
   }
}

// Stands in for the Unity engine's input, cursor and application paths (the engine is not rebuilt),
// with only what the scripts in src/ call. The mouse position is set by the host's caller.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>The mouse on the screen, in pixels.</summary>
        public static Vector3 mousePosition;
    }

    public enum CursorMode
    {
        Auto
    }

    public enum CursorLockMode
    {
        None
    }

    public static class Cursor
    {
        static bool shown = true;
        public static CursorLockMode lockState;
        /// <summary>What SetCursor set last.</summary>
        public static Texture2D texture;
        public static Vector2 hotspot;
        public static CursorMode cursorMode;

        public static bool visible
        {
            get => shown;
            set
            {
                if (value == shown) return;
                shown = value;
                Host.Tell("system cursor " + (value ? "shown" : "hidden"));
            }
        }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            if (texture == Cursor.texture && hotspot.Equals(Cursor.hotspot)) return;
            Cursor.texture = texture;
            Cursor.hotspot = hotspot;
            Cursor.cursorMode = cursorMode;
            Host.Tell("cursor image " + texture?.name);
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }
}

// Stand-in for the Unity engine, not the engine: the keys and mouse that the host holds and moves.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key) && !Engine.lastKeys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !Engine.keys.Contains(key) && Engine.lastKeys.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        /// <summary>
        /// Axes snap to -1, 0 or 1 with no smoothing, and an unknown axis name gives 0, unlike
        /// Unity, which throws.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Held(KeyCode.D, KeyCode.RightArrow) - Held(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical":
                    return Held(KeyCode.W, KeyCode.UpArrow) - Held(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X":
                    return Engine.mouseX;
                case "Mouse Y":
                    return Engine.mouseY;
            }
            return 0f;
        }

        static float Held(KeyCode key, KeyCode other) => GetKey(key) || GetKey(other) ? 1f : 0f;
    }
}

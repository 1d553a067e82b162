// Stand-in for the ControlFreak2 input package (not its code): it answers from the input that the
// start hands in. A key or button press counts for one frame; an axis keeps its value until changed.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CF2Input() => Engine.endOfFrame += () =>
        {
            keys.Clear();
            buttons.Clear();
        };

        // Input handed in by the start, for the next frame.
        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void PressMouseButton(int button) => buttons.Add(button);
        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
    }

    public static class CFCursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public class TouchButton : MonoBehaviour
    {
    }
}

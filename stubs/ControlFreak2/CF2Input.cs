// Replacement for ControlFreak2's CF2Input, written from its callers: reads UnityEngine.Input.
namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetMouseButton(int button) => UnityEngine.Input.GetMouseButton(button);
    }
}

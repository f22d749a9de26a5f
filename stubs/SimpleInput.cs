// Replacement for the SimpleInput asset: the on-screen joystick sets an axis, and GetAxis reads the
// value it last set, 0 before.
public static class SimpleInput
{
    internal static readonly Dictionary<string, float> axes = new();

    public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);

    public static void SetAxis(string axis, float value) => axes[axis] = value;
}

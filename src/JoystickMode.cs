/// <summary>
/// Names three axis modes: both axes, horizontal only, vertical only.
/// </summary>
public enum JoystickMode
{
    AllAxis = 0,
    Horizontal = 1,
    Vertical = 2
}

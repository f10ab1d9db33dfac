/*
 * Exercises the joystick types on a canvas built by Stick: how pointer events become Horizontal
 * and Vertical values, how modes and the canvas scale factor change them, and how the example
 * players follow the input. Stick's background is 200 units across, so its radius is 100. A
 * pointer 50 units from the centre reads 0.5, and anything beyond 100 is capped at 1.
 */
using UnityEngine;
using Xunit;

public class JoystickTests : SceneTest
{
    /// <summary>
    /// A joystick on a canvas, its 200-wide background centred at (150, 150).
    /// </summary>
    static T Stick<T>() where T : Joystick, new()
    {
        GameObject canvas = new GameObject("StickCanvas");
        canvas.AddComponent<Canvas>();
        T joystick = new GameObject("Stick").AddComponent<T>();
        joystick.transform.parent = canvas.transform;
        joystick.background = new GameObject("StickBackground").AddComponent<RectTransform>();
        joystick.background.position = new Vector3(150, 150, 0);
        joystick.background.sizeDelta = new Vector2(200, 200);
        joystick.handle = new GameObject("StickHandle").AddComponent<RectTransform>();
        // One frame runs before any pointer event reaches the joystick.
        Play.Step();
        return joystick;
    }

    [Fact]
    public void TheFixedJoystickMeasuresFromItsCentreCapsAtOneAndResetsOnRelease()
    {
        FixedJoystick joystick = Stick<FixedJoystick>();
        // (200, 150) lies 50 units right of the centre (150, 150), giving 0.5 across and 0 up.
        joystick.OnPointerDown(Play.Pointer(200, 150));
        Assert.Equal(0.5f, joystick.Horizontal);
        Assert.Equal(0f, joystick.Vertical);

        // The drag is 300 units up, so Vertical caps at 1 and the handle stops at the 100-unit
        // radius. Release returns both to 0.
        joystick.OnDrag(Play.Pointer(150, 450));
        Assert.Equal(1f, joystick.Vertical);
        Assert.Equal(100f, joystick.handle.anchoredPosition.y);

        joystick.OnPointerUp(Play.Pointer(150, 450));
        Assert.Equal(0f, joystick.Vertical);
        Assert.Equal(0f, joystick.handle.anchoredPosition.y);
    }

    [Theory]
    [InlineData(JoystickMode.Horizontal, 0.6f, 0f)]
    [InlineData(JoystickMode.Vertical, 0f, 0.8f)]
    public void AModeKeepsOnlyItsAxis(JoystickMode mode, float horizontal, float vertical)
    {
        FixedJoystick joystick = Stick<FixedJoystick>();
        joystick.joystickMode = mode;
        // The offset (60, 80) has length 100 and so stays uncapped at (0.6, 0.8). Each mode zeroes
        // the other axis.
        joystick.OnDrag(Play.Pointer(210, 230));
        Assert.Equal(horizontal, joystick.Horizontal, 4);
        Assert.Equal(vertical, joystick.Vertical, 4);
    }

    [Fact]
    public void TheFloatingJoystickShowsWhereTheTouchLandsAndMeasuresFromThereInCanvasUnits()
    {
        FloatingJoystick joystick = Stick<FloatingJoystick>();
        Assert.False(joystick.background.gameObject.activeSelf);
        // The floating background stays hidden until a touch, then jumps to the touch point and
        // measures from there.
        joystick.OnPointerDown(Play.Pointer(400, 300));
        Assert.True(joystick.background.gameObject.activeSelf);
        Assert.Equal(400f, joystick.background.position.x);

        joystick.OnDrag(Play.Pointer(450, 300));
        Assert.Equal(0.5f, joystick.Horizontal);
        joystick.OnPointerUp(Play.Pointer(450, 300));
        Assert.False(joystick.background.gameObject.activeSelf);
        Assert.Equal(0f, joystick.Horizontal);

        // At scale factor 2, a 100-pixel drag is 50 canvas units, which reads 0.5 again.
        joystick.GetComponentInParent<Canvas>().scaleFactor = 2;
        joystick.OnPointerDown(Play.Pointer(400, 300));
        joystick.OnDrag(Play.Pointer(500, 300));
        Assert.Equal(0.5f, joystick.Horizontal);
    }

    [Fact]
    public void TheExamplePlayersMoveAndTurnTowardTheInputAndStayAtZero()
    {
        FixedJoystick joystick = Stick<FixedJoystick>();
        Player3DExample player3D = new GameObject("Player3D").AddComponent<Player3DExample>();
        Player2DExample player2D = new GameObject("Player2D").AddComponent<Player2DExample>();
        player3D.joystick = joystick;
        player2D.joystick = joystick;
        Play.Step();
        Assert.Equal(Vector3.zero, player3D.transform.position);
        Assert.Equal(Quaternion.identity, player2D.transform.rotation);

        // A pointer 100 units right reads Horizontal 1. After one second, both example players sit
        // at x = 8, so their speed is 8 units per second at full input.
        joystick.OnPointerDown(Play.Pointer(250, 150));
        Play.Run(1);
        Assert.Equal(8, player3D.transform.position.x, 3);
        Assert.Equal(Quaternion.LookRotation(Vector3.right), player3D.transform.rotation);
        Assert.Equal(8, player2D.transform.position.x, 3);
        // The 2D player turns its up axis toward +x, while the 3D player looks along +x.
        Assert.Equal(Quaternion.LookRotation(Vector3.forward, Vector3.right), player2D.transform.rotation);
    }
}

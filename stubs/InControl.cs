// Stand-in for the InControl input library: the types src/InControl and the scripts use but the
// folder lacks. A control reads what the host holds down this frame (Host.Hold(InputControlType.X)).
using UnityEngine;

namespace InControl
{
    public enum InputControlType
    {
        None, LeftStickUp, LeftStickDown, LeftStickLeft, LeftStickRight,
        DPadUp, DPadDown, DPadLeft, DPadRight,
        Action1, Action2, Action3, Action4, LeftBumper, RightBumper,
        Start, Back, Select, Menu, Options, Command,
    }

    public class InputControl
    {
        readonly InputControlType type;
        internal InputControl(InputControlType type) { this.type = type; }
        public bool IsPressed => Input.Held(type);
        public bool WasPressed => Input.Down(type);
        public bool WasReleased => Input.Up(type);
    }

    public class InputDevice
    {
        public string Name = "Controller";
        public InputControl GetControl(InputControlType type) => new InputControl(type);
    }

    public static class InputManager
    {
        public static InputDevice ActiveDevice { get; } = new InputDevice();
    }

    public abstract class BindingSource { }
    public class BindingListenOptions { }
}

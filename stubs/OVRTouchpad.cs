// Stand-in for the headset vendor's touchpad class: the host raises a swipe with Raise.
using System;

public static class OVRTouchpad
{
    public enum TouchEvent { Left, Right, Up, Down }

    public class TouchArgs : EventArgs
    {
        public TouchEvent TouchType;
    }

    public static event EventHandler TouchHandler;

    public static void Create() { }

    public static void Raise(TouchEvent touch)
    {
        if (TouchHandler != null) TouchHandler(null, new TouchArgs { TouchType = touch });
    }
}

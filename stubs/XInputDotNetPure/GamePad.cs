// Stand-in for the XInputDotNet gamepad library: the motor is a device, so a change of the
// vibration values is written as one line to standard output.
using System;

namespace XInputDotNetPure
{
    public enum PlayerIndex { One, Two, Three, Four }

    public static class GamePad
    {
        static string last = "0 0";

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            string now = leftMotor + " " + rightMotor;
            if (now == last) return;
            last = now;
            Console.WriteLine("vibration " + playerIndex + " " + now);
        }
    }
}

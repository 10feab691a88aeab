/*
 * Forwards messages to the Unity console, plain text as log entries and failures as errors.
 */
namespace Boomlagoon.JSON
{
    static class JSONLogger
    {
        public static void Log(string str)
        {
            UnityEngine.Debug.Log(str);
        }

        public static void Error(string str)
        {
            UnityEngine.Debug.LogError(str);
        }
    }
}

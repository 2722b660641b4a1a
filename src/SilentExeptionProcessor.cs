/*
 * Logs exception messages to individual files and ignores any failure while doing so.
 */
using System;
using System.IO;

namespace GarraRen
{
    public static class SilentExeptionProcessor
    {
        public static void Process(Exception exception)
        {
            try
            {
                // Ticks plus hash code keep names distinct; only the message is written, not the
                // stack trace.
                File.WriteAllText(Path.Combine(ApplicationData.GetLogsFolder(), DateTime.Now.Ticks + "_" + exception.GetHashCode() + ".txt"), exception.Message);
            }
            catch
            {
            }
        }
    }
}

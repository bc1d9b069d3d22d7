/*
 * Forwards messages at level 4 or lower to Connect.Log, prefixed with "---" and the thread id;
 * higher levels are dropped.
 */
using System.Threading;
using Normero.ConnectionHandling;

namespace Normero.ProfileHandling
{
    public class Logger
    {
        static int max = 4;
        public static void Do(int level, string message)
        {
            if (level <= max)
            {
                Connect.Log("---" + Thread.CurrentThread.ManagedThreadId + ":" + message);
            }
        }
    }
}

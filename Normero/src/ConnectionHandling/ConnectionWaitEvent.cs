/*
 * Pairs an auto-reset signal with a reason: Set records the Type then releases one waiter, and
 * WaitOne blocks until signalled and returns the most recently recorded Type.
 */
using System;
using System.Threading;

namespace Normero.ConnectionHandling
{
    public class ConnectionWaitEvent
    {
        public enum Type { System, Normal, NetworkSelect }
        public AutoResetEvent autoResetEvent;
        public Type type = Type.Normal;

        public ConnectionWaitEvent()
        {
            autoResetEvent = new AutoResetEvent(false);
        }

        public bool Set(Type type)
        {
            this.type = type;
            return autoResetEvent.Set();
        }

        public Type WaitOne()
        {
            autoResetEvent.WaitOne();
            return type;
        }
    }
}

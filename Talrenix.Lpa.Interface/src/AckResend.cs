/*
 * Resends messages on a timer until they are acknowledged or their resends run out.
 * SentWaitingForAck registers a message, or restarts the record for the same command and wire
 * number, and starts one background thread per new record; AckReceived marks the matching record
 * done and wakes its thread. RetryThread waits, resends, and at the end removes and disposes its
 * record, and all access to the shared list happens under a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Talrenix.Lpa.Interface
{
    public static class AckResend
    {
        /// <summary>
        /// Resends RetryThread makes before dropping a record; with 2 and a Timeout of 10000 ms, a
        /// record with no ack is resent after 10 s and 20 s and dropped after 30 s.
        /// </summary>
        public static int Retries = 2;

        public static int Timeout = 10000;

        /// <summary>
        /// Shared by a sender, AckReceived and one RetryThread: Retry is -1 once acknowledged and
        /// otherwise counts resends, and Restart asks the thread for a fresh wait.
        /// </summary>
        private class RetryMessage : IDisposable
        {
            public int Retry;
            public int WireNumber;
            public Message Message;
            public bool Restart;
            public AutoResetEvent Event = new AutoResetEvent(false);

            public void Dispose()
            {
                Event.Close();
                GC.SuppressFinalize(this);
            }
        }

        
        static List<RetryMessage> _sentMsgs = new List<RetryMessage>();

        internal static void SentWaitingForAck(Message msg)
        {
            lock (_sentMsgs)
            {
                IWireNumber wn = msg as IWireNumber;
                foreach (var m in _sentMsgs)
                {
                    bool found = false;

                    // A record matches on the same command plus, for messages carrying a wire
                    // number, the same wire number; otherwise the command alone decides.
                    if (m.Message.Command == msg.Command)
                    {
                        if (wn != null)
                        {
                            if (m.WireNumber == wn.WireNumber)
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            found = true;
                        }
                    }

                    if (found)
                    {
                        // A repeat send reuses the running thread: the newest message replaces the
                        // old, the count restarts at 0 and the thread waits a full Timeout again.
                        m.Message = msg;
                        m.Retry = 0;
                        m.Restart = true;
                        m.Event.Set();
                        return;
                    }
                }

                //not found - ok make a new one
                RetryMessage retry = new RetryMessage();
                retry.Message = msg;
                if (wn != null)
                {
                    retry.WireNumber = wn.WireNumber;
                }

                _sentMsgs.Add(retry);

                //make a thread
                Thread t = new Thread(RetryThread);
                t.Name = "AckResend.RetryThread";
                t.IsBackground = true;
                t.Start(retry);
            }
        }

        internal static bool AckReceived(Message msg)
        {
            lock (_sentMsgs)
            {
                IWireNumber wn = msg as IWireNumber;
                foreach (var m in _sentMsgs)
                {
                    bool found = false;

                    if (m.Message.Command == msg.Command)
                    {
                        if (wn != null)
                        {
                            if (m.WireNumber == wn.WireNumber)
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            found = true;
                        }
                    }

                    if (found)
                    {
                        // -1 tells RetryThread to stop; the method returns false when no record
                        // matches, for example after the record was already dropped.
                        m.Retry = -1;
                        m.Event.Set();
                        return true;
                    }
                }
            }

            return false;
        }

        private static void RetryThread(object o)
        {
            RetryMessage rm = o as RetryMessage;

            while (true)
            {
                rm.Event.WaitOne(Timeout, false);
                // The flags are read and the retry counted under the same lock that the
                // acknowledgement and a new send take to set them.
                lock (_sentMsgs)
                {
                    // Restart is checked first, so a wake-up caused by a repeat send never
                    // triggers a resend.
                    if (rm.Restart)
                    {
                        rm.Restart = false;
                        continue;
                    }
                    if (rm.Retry == -1)
                    {
                        break;
                    }
                    if (rm.Retry < Retries)
                    {
                        Server.Send(rm.Message,false);
                        rm.Retry++;
                        continue;
                    }
                }

                // Reached only once Retry has reached Retries.
                break;
            }

            // Removal under the lock comes before Dispose, so no other method can find and signal
            // the record once its event is closed.
            lock (_sentMsgs)
            {
                _sentMsgs.Remove(rm);
            }
            rm.Dispose();
        }
    }
}

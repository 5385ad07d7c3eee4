/*
 * Base for a queue worker. Run first ensures the queue exists, then loops, taking one message at a
 * time and passing its text to the subclass's ProcessMessage. A message is deleted only if
 * ProcessMessage returns without throwing. When the queue is empty, Run logs and resets the
 * processed count, raises OnIdle and sleeps SleepInterval milliseconds before polling again. Stop
 * clears a volatile flag from any thread, and the loop ends after its current message or sleep.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Microsoft.WindowsAzure;
using Solvetor.Azure.Storage.API;

namespace Solvetor.Azure.Storage.WorkerRole.Handler
{
    public abstract class BaseHandler
    {

        // Set here rather than at the start of Run, so that a Stop that comes first is not undone.
        private volatile bool keepRunning = true;
        public event EventHandler OnIdle;
        protected IQueueStorage Queue { get; set; }

        protected int MessagesProcessed { get; set; }
        protected int SleepInterval { get; set; }
        protected string QueueName { get; set; }

        protected BaseHandler(int sleepInterval, IQueueStorage queue, string queueName)
        {
            // Rejecting a non-positive interval, a null or empty queue name and a null queue here
            // lets Run use them unchecked.
            if (sleepInterval <= 0) { throw new ArgumentOutOfRangeException("sleepInterval"); }
            if (String.IsNullOrEmpty(queueName)) { throw new ArgumentNullException("queueName"); }
            if (queue == null) { throw new ArgumentNullException("queue"); }

            SleepInterval = sleepInterval;
            QueueName = queueName;
            Queue = queue;
        }

        public abstract void ProcessMessage(string messageContent);

        public void Stop()
        {
            keepRunning = false;
        }

        /// <summary>
        /// Main running loop that processes messages in queue
        /// </summary>
        public void Run()
        {
            Startup();

            while (keepRunning)
            {
                var message = Queue.GetMessage(QueueName);
                if (message != null)
                
                {
                    try
                    {
                        ProcessMessage(message.Content);
                        // Deletion follows a successful ProcessMessage. If processing throws, the
                        // message is left in the queue and the error is only logged.
                        Queue.DeleteMessage(message);
                        MessagesProcessed++;
                    }
                    catch (Exception ex)
                    {
                        WriteToLog("Warning", ex.ToString());
                    }
                }
                else
                {
                    // The count covers messages handled since the queue was last found empty; for
                    // example, three messages and then an empty poll log "* PhotoThumbnailHandler
                    // * Processed messages: 3".
                    if (MessagesProcessed > 0)
                    {
                        WriteToLog("Information",
                                   string.Format(CultureInfo.InvariantCulture,
                                                 "* {0} * Processed messages: {1}",
                                                 GetType().Name, MessagesProcessed));
                        MessagesProcessed = 0;
                    }

                    if (OnIdle != null)
                    {
                        OnIdle(this, EventArgs.Empty);
                    }
                    Thread.Sleep(this.SleepInterval);
                }
            }
        }

        public virtual void Startup()
        {
            Queue.EnsureQueueExists(QueueName);
        }


        public virtual void WriteToLog(string level, string message)
        {
            Trace.Write(message, level);
        }
    }
}

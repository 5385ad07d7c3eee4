namespace RENVOTRO.Handlers
{
    using System;
    using System.Globalization;
    using System.Diagnostics;
    using System.Threading;

    using RENVOTRO.Data.Entities;
    using RENVOTRO.Data.DataSources;

    /// <summary>
    /// Polls one queue in a loop; subclasses supply ProcessMessage, and a message is deleted only
    /// after it processes without throwing.
    /// </summary>
    public abstract class BaseHandler
    {
        #region Members
        // Set here rather than at the start of Run, so that a Stop that comes first is not undone.
        private volatile bool keepRunning = true;
        private EventHandler onIdleEventHandler;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of BaseHandler.
        /// </summary>
        /// <param name="sleepInterval">Indicates the interval in milliseconds that the service should wait when no message is found.</param>
        /// <param name="queue">An IQueueStorage instance.</param>
        protected BaseHandler(int sleepInterval, IQueueStorage queue, string queueName)
        {
            // Zero or negative is rejected because the idle branch sleeps for this many
            // milliseconds between empty polls.
            if (sleepInterval <= 0)
            {
                throw new ArgumentOutOfRangeException("sleepInterval");
            }

            // An empty name is rejected here too, not only null, though both raise
            // ArgumentNullException.
            if (string.IsNullOrEmpty(queueName))
            {
                throw new ArgumentNullException("queueName");
            }

            if (queue == null)
            {
                throw new ArgumentNullException("queue");
            }

            this.SleepInterval = sleepInterval;
            this.QueueName = queueName;
            this.Queue = queue;
        }
        #endregion

        #region Events
        public event EventHandler OnIdle
        {
            // Compare-and-swap loop: retries until no other thread changed the delegate between
            // the read and the swap, so concurrent subscribers are never lost.
            add 
            {
                EventHandler startingValue;
                EventHandler assumedValue;
                do
                {
                    startingValue = onIdleEventHandler;
                    EventHandler expectedValue = (EventHandler)Delegate.Combine(startingValue, value);
                    assumedValue = Interlocked.CompareExchange<EventHandler>(ref onIdleEventHandler, expectedValue, startingValue);
                } while (assumedValue != startingValue);
            }
            // Same retry loop as add; removing a handler that was never added leaves the list
            // unchanged.
            remove 
            {
                EventHandler startingValue;
                EventHandler assumedValue;
                do
                {
                    startingValue = onIdleEventHandler;
                    EventHandler expectedValue = (EventHandler)Delegate.Remove(startingValue, value);
                    assumedValue = Interlocked.CompareExchange<EventHandler>(ref onIdleEventHandler, expectedValue, startingValue);
                } while (assumedValue != startingValue);
            }
        }
        #endregion

        #region Properties
        protected IQueueStorage Queue { get; set; }
        protected int MessagesProcessed { get; set; }
        protected int SleepInterval { get; set; }
        protected string QueueName { get; set; }
        #endregion

        #region Methods
        public void Stop()
        {
            keepRunning = false;
        }

        /// <summary>
        /// Blocks the calling thread until Stop is called; Stop takes effect only at the next loop
        /// check, so a running job or sleep finishes first.
        /// </summary>
        public void Run() {

            // Startup before looping.
            this.Startup();

            while (this.keepRunning)
            {
                QueueMessage message = this.Queue.GetMessage(QueueName);
                if (message != null)
                {
                    // A throwing message is logged and left on the queue, so it can be received
                    // again and fail repeatedly.
                    try
                    {                    
                        // Process the message
                        ProcessMessage(message.Content);

                        // Delete the message from the Queue.
                        this.Queue.DeleteMessage(message);
                        
                        // Counts only messages deleted after success; failed ones are not counted.
                        MessagesProcessed++;
                    }
                    catch (Exception exc)
                    {
                        this.WriteToLog("Warning", exc.ToString());
                    }
                }
                else
                {
                    // Write to log for presence information and reset monitor information.
                    if (this.MessagesProcessed > 0)
                    {
                        this.WriteToLog("Information", string.Format(CultureInfo.InvariantCulture,
                            "* {0} * Processed messages: {1}", 
                            this.GetType().Name, 
                            this.MessagesProcessed));
                        
                        this.MessagesProcessed = 0;
                    }

                    // Fire on idle event
                    if (onIdleEventHandler != null)
                    {
                        // Raised on every empty poll, before sleeping, on the thread running Run.
                        onIdleEventHandler(this, EventArgs.Empty);
                    }

                    Thread.Sleep(this.SleepInterval);
                }
            }
        }

        /// <summary>
        /// Should be overridden to run custom startup processes before looping and dequeuing messages.
        /// </summary>
        public virtual void Startup()
        {
            // Gets or creates the require queue
            this.Queue.EnsureQueueExists(QueueName);
        }

        public abstract void ProcessMessage(string messageContent);
        
        /// <summary>
        /// Writes the specific message to the middleware Trace/log.
        /// </summary>
        /// <param name="level">The level of the log, such as Information, Error or Warning.</param>
        /// <param name="message">The log message.</param>
        public virtual void WriteToLog(string level, string message)
        {
            Trace.Write(message, level);
        }
        #endregion
    }
}

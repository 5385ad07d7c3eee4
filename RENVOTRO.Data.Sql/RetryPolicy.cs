using System;
using System.Data.SqlClient;
using System.Threading;

namespace RENVOTRO.Data.Sql
{
    /// <summary>
    /// Runs Task, retrying only on SqlException. Any other exception passes straight to the caller
    /// on the first failure.
    /// </summary>
    public class RetryPolicy
    {
        public int RetryNumber { get; set; }
        public TimeSpan WaitTime { get; set; }

        // The task that we want to execute
        public Action Task { get; set; }
        
        /// <summary>
        /// WaitTime stays TimeSpan.Zero with this constructor, so retries follow each other without
        /// a pause.
        /// </summary>
        public RetryPolicy()
        {
            RetryNumber = 3;
        }

        public RetryPolicy(int retryNumber)
        {
            RetryNumber = retryNumber;
            WaitTime = TimeSpan.FromSeconds(5); // We wait 5 seconds by default
        }

        public void Execute()
        {
            // RetryNumber counts total attempts, not extra ones. With 3 and a 5-second wait there
            // are at most 3 calls and 2 sleeps, 10 s in all. With 0 or less the task never runs
            // and no exception is thrown.
            for (int currentRetry = 0; currentRetry < RetryNumber; currentRetry++)
            {
                try
                {
                    // Try to execute the task
                    // If it fails, it will automatically jump to the catch block with the exception that has been fired
                    Task.Invoke();

                    // Since the task has been executed with success, we exit the retry loop
                    return;
                }
                catch (SqlException ex)
                {
                    // The last failure is wrapped so callers can tell that retries ran out. The
                    // original SqlException stays available as InnerException.
                    if (currentRetry == RetryNumber - 1) // We reached the max number of retry
                    {
                        // We throw a exception to indicate that even with retries, 
                        // we cannot execute the given task.
                        throw new SqlExceptionWithRetry("Maximum retry reached. Still unable to process the request. See inner exception for more details.", ex);
                    }
                    else // For all other retry iteration, just wait a litle bit
                    {
                        // Blocks the calling thread for the whole wait.
                        Thread.Sleep(WaitTime);
                    }
                }
            }
        }
    }

    public class SqlExceptionWithRetry : Exception
    {
        public SqlExceptionWithRetry(string message, SqlException innerException) : base(message, innerException)
        {
        }
    }
}

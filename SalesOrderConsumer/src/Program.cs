/*
 * Starts a WebJobs host that reads storage queue messages as raw text and logs to the console.
 */
using Azure.Storage.Queues;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SalesOrderConsumer
{
    public static class Program
    {
        /// <summary>
        /// Run blocks until the host is shut down.
        /// </summary>
        public static void Main()
        {
            // The orders are plain JSON text, not Base64.
            new HostBuilder()
                .ConfigureWebJobs(b => b.AddAzureStorageQueues(o => o.MessageEncoding = QueueMessageEncoding.None))
                .ConfigureLogging(l => l.AddConsole())
                .Build()
                .Run();
        }
    }
}

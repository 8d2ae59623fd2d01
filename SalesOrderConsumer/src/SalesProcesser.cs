using System.Text.Json;
using Microsoft.Azure.WebJobs;
using Microsoft.Azure.WebJobs.Extensions.Storage;
using Microsoft.Extensions.Logging;
using SalesOrderEntities;

namespace SalesOrderConsumer
{
    public static class SalesProcesser
    {
        [FunctionName("SalesOrderProcesser")]
        public static void Run(
            [QueueTrigger("salesorderprocessing", Connection = "salesorder")]
                string myQueueItem,
            ILogger log
        )
        {
            // The raw message is logged before parsing, so unreadable orders still appear in the
            // log.
            log.LogInformation($"C# Queue trigger function processed: {myQueueItem}");

            // Every exception is logged and thrown again, so the queue runtime keeps the message,
            // retries the order and moves it to the poison queue once the retries are used up.
            try
            {
                // deserialize the queue message
                var salesOrder = JsonSerializer.Deserialize<SalesOrder>(myQueueItem);
                // save order to database
                using SalesDb db = new SalesDb();
                db.SalesOrders.Add(salesOrder);
                db.SaveChanges();
            }
            catch (System.Exception ex)
            {
                log.LogError($"Error in processing: {ex.Message}");
                throw;
            }
        }
    }
}

/*
 * Logs each message that triggers the function, then connects to a local storage queue with a
 * shared-key credential, creates that queue if it is absent, receives one more message from it,
 * and deserializes that message's JSON body into a SalesOrder.
 */
using System;
using Microsoft.Azure.WebJobs;
using Microsoft.Extensions.Logging;
using Azure.Storage.Queues;
using Azure.Storage.Queues.Models;
using Azure.Storage;
using System.Text.Json;
using SalesOrderEntities;

namespace AzureTesting2
{
    public static class SalesProcessingConsumer
    {
        [FunctionName("SalesOrderProcessing")]
        public static async System.Threading.Tasks.Task Run([QueueTrigger("salesorderprocessing", Connection = "salesorder")]string myQueueItem, ILogger log)
        {
            Console.WriteLine("Started");
            log.LogInformation($"C# Queue trigger function processed: {myQueueItem}");

            // A new client is built on every invocation from a fixed endpoint and credential, not
            // from the trigger's "salesorder" connection setting.
            QueueClient queueClient = new QueueClient(
            new Uri("http://127.0.0.1:10201/devstoreaccount1/salesorderprocessing"),
                new StorageSharedKeyCredential(
                        "devstoreaccount1",
                        "Eby8djF68fZOymErkQaUDKoiSdiMVHT9EHtVF86pTJU9HHzoVc5UWYiRs5R4dw/L4HSREFDoq/CQRLkqfkJDOg=="));

            // Create the queue if it does not exist.
            if (!queueClient.Exists())
            {
                queueClient.Create();
            }

            // Get and process the message from the queue if one exists
            QueueMessage message = await queueClient.ReceiveMessageAsync();
            // An empty queue yields no message, so deserialization is skipped.
            if (message != null)
            {
                // Create a SalesOrder from the message
                SalesOrder salesOrder = JsonSerializer.Deserialize<SalesOrder>(message.Body.ToString());
            }
        }
    }
}

/*
 * Accepts a sales order posted as JSON and puts it on the salesorderprocessing storage queue as
 * plain JSON text, the form the consumer host is set to read.
 */
using System;
using System.Text.Json;
using Azure.Storage;
using Azure.Storage.Queues;
using Microsoft.AspNetCore.Mvc;
using SalesOrderEntities;

namespace SalesOrderServices.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class SalesOrderProvider : ControllerBase
    {
        [HttpPost]
        public IActionResult Post(SalesOrder salesOrder)
        {
            // A new client is built on every request.
            QueueClient queueClient = new QueueClient(
                new Uri("http://127.0.0.1:10201/devstoreaccount1/salesorderprocessing"),
                new StorageSharedKeyCredential(
                        "devstoreaccount1",
                        "Eby8djF68fZOymErkQaUDKoiSdiMVHT9EHtVF86pTJU9HHzoVc5UWYiRs5R4dw/L4HSREFDoq/CQRLkqfkJDOg=="));

            // Nothing else creates the queue before the first order.
            queueClient.CreateIfNotExists();
            // Default serializer settings keep the PascalCase property names.
            queueClient.SendMessage(JsonSerializer.Serialize(salesOrder));
            // Ok means only that the message was queued, not that it was processed.
            return Ok();
        }
    }
}

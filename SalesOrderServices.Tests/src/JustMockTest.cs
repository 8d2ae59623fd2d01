/*
 * Checks that posting a sales order hands the queue a message whose JSON deserializes back into a
 * SalesOrder. JustMock replaces QueueClient.SendMessage so that the text is captured rather than
 * sent, then the test posts the order and deserializes what was captured.
 */
using System;
using Telerik.JustMock;

using Microsoft.VisualStudio.TestTools.UnitTesting;
using SalesOrderEntities;
using SalesOrderServices.Controllers;
using Azure.Storage.Queues;
using Azure.Storage;
using Azure.Storage.Queues.Models;
using System.Text.Json;

namespace SalesOrderServices.Tests
{
    [TestClass]
    public class JustMockTest
    {
        public TestContext TestContext { get; set; }

        [TestMethod]
        public void WriteSalesOrderTest()
        {
            var salesOrder = new SalesOrder
            {
                SalesOrderId = 0,
                CustomerId = 112,
                OrderDate = DateTime.Now,
                SalesOrderNumber = "A123",
                ShipDate = DateTime.Now.AddDays(4),
                TotalValue = 293.76M
            };

            var queueClient = new QueueClient(new Uri("http://queue.example"), new StorageSharedKeyCredential("xxx", "bcd="));
            var writtenSO = String.Empty;

            // IgnoreInstance makes this arrangement apply to every QueueClient instance, not only
            // the local one.
            Mock.Arrange(() => queueClient.SendMessage(Arg.IsAny<string>())).IgnoreInstance()
                        .DoInstead((string jSO) => 
                        {
                            writtenSO = jSO;
                        });

            var sop = new SalesOrderProvider();
            var actionResult = sop.Post(salesOrder);
            // If SendMessage is never called, writtenSO stays empty and Deserialize throws, which
            // fails the test.
            var writtenSalesOrder = JsonSerializer.Deserialize<SalesOrder>(writtenSO);

            Assert.IsNotNull(writtenSalesOrder);
        }


    }
}

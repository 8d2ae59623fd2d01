/*
 * Tests order processing against live stores: one test passes JSON straight to SalesProcesser.Run,
 * reads the row back through SalesDb and checks that malformed input throws and adds no rows. The
 * other seeds a local storage queue with one message, runs SalesProcessingConsumer once and checks
 * that the queue ends up empty.
 */
using System;
using System.Linq;
using Azure.Storage.Queues;
using AzureTesting2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using SalesOrderEntities;

namespace SalesOrderConsumer.Tests
{
    [TestClass]
    public class SalesProcessingConsumerTests
    {
        private TestContext testContextInstance;

        public TestContext TestContext
        {
            get { return testContextInstance; }
            set { testContextInstance = value; }
        }

        [TestMethod]
        public void SalesProcesserSavesOrderTest()
        {
            // A fresh Guid makes the order number unique, so Single matches only this run's row
            // even if earlier runs left rows behind.
            var number = Guid.NewGuid().ToString();
            SalesProcesser.Run($"{{\"CustomerId\":112,\"SalesOrderNumber\":\"{number}\",\"TotalValue\":293.76}}", NullLogger.Instance);

            var saved = new SalesDb().SalesOrders.Single(o => o.SalesOrderNumber == number);
            Assert.AreEqual(112, saved.CustomerId);
            // The M suffix compares decimals exactly; 293.76 as a double would not equal the
            // stored decimal.
            Assert.AreEqual(293.76M, saved.TotalValue);

            // A message that is not JSON throws out of Run, so the runtime retries it, and saves nothing.
            var count = new SalesDb().SalesOrders.Count();
            Assert.ThrowsExactly<System.Text.Json.JsonException>(() => SalesProcesser.Run("not json", NullLogger.Instance));
            // Comparing counts before and after, not against a fixed number, lets this pass on a
            // database that already holds rows.
            Assert.AreEqual(count, new SalesDb().SalesOrders.Count());
        }

        [TestMethod]
        public void SalesProcessingConsumerReceivesMessageTest()
        {
            var queue = new QueueClient("AccountName=devstoreaccount1;AccountKey=Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==;QueueEndpoint=http://127.0.0.1:10201/devstoreaccount1", "salesorderprocessing");
            queue.CreateIfNotExists();
            // Clearing leftovers means the empty-queue check sees only the message sent here.
            queue.ClearMessages();
            queue.SendMessage("{\"CustomerId\":112,\"SalesOrderNumber\":\"A123\"}");

            // Wait blocks until the consumer's task completes, so the peek below sees its effect.
            SalesProcessingConsumer.Run("{}", NullLogger.Instance).Wait();
            // Peeking reads without dequeuing, so the check itself hides no messages.
            Assert.AreEqual(0, queue.PeekMessages().Value.Length);

            // On the now empty queue the run ends without error.
            SalesProcessingConsumer.Run("{}", NullLogger.Instance).Wait();
        }
    }
}

using System;
using System.Linq;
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

        /// <summary>
        /// MSTest sets this property before each test runs, so tests can read run information from
        /// it.
        /// </summary>
        public TestContext TestContext
        {
            get { return testContextInstance; }
            set { testContextInstance = value; }
        }

        [TestMethod]
        public void SalesProcesserSavesOrderTest()
        {
            var number = Guid.NewGuid().ToString();
            SalesProcesser.Run($"{{\"CustomerId\":112,\"SalesOrderNumber\":\"{number}\",\"TotalValue\":293.76}}", NullLogger.Instance);

            var saved = new SalesDb().SalesOrders.Single(o => o.SalesOrderNumber == number);
            Assert.AreEqual(112, saved.CustomerId);
            Assert.AreEqual(293.76M, saved.TotalValue);

            // A message that is not JSON is logged, not thrown, and saves nothing.
            var count = new SalesDb().SalesOrders.Count();
            SalesProcesser.Run("not json", NullLogger.Instance);
            Assert.AreEqual(count, new SalesDb().SalesOrders.Count());
        }
    }
}

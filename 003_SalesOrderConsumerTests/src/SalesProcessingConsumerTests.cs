using Microsoft.Extensions.Logging;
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
    }
}

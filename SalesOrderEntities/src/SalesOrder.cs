/*
 * Holds one sales order, both as the web service receives it and as Entity Framework Core stores
 * it.
 */
using System;

namespace SalesOrderEntities
{
    public class SalesOrder
    {
        /// <summary>
        /// The name SalesOrderId makes this the primary key by convention.
        /// </summary>
        public int SalesOrderId { get; set; }
        public int CustomerId { get; set; }
        public DateTime OrderDate { get; set; }
        public string SalesOrderNumber { get; set; }
        public DateTime ShipDate { get; set; }
        public decimal TotalValue { get; set; }
    }
}

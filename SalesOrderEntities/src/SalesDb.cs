using Microsoft.EntityFrameworkCore;

namespace SalesOrderEntities
{
    public class SalesDb : DbContext
    {
        private static readonly object SchemaLock = new object();

        public DbSet<SalesOrder> SalesOrders { get; set; }

        public SalesDb()
        {
            // The schema is made on first use, so a fresh checkout needs no setup step; the lock
            // keeps orders processed side by side from making it twice.
            lock (SchemaLock)
            {
                Database.EnsureCreated();
            }
        }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            options.UseSqlite("Data Source=salesorders.db");
        }
    }
}

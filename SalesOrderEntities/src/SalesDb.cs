using Microsoft.EntityFrameworkCore;

namespace SalesOrderEntities
{
    public class SalesDb : DbContext
    {
        public DbSet<SalesOrder> SalesOrders { get; set; }

        static SalesDb()
        {
            // The schema is made once, on first use, so a fresh checkout needs no setup step; the
            // runtime runs this once even when orders are processed side by side.
            using (var db = new SalesDb())
            {
                db.Database.EnsureCreated();
            }
        }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            options.UseSqlite("Data Source=salesorders.db");
        }
    }
}

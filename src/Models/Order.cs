/*
 * Maps orders to a PostgreSQL Orders set, with the connection string read from the
 * NORTHWNDEntities3 config entry; EditableOrder adds a Verified flag to the same fields.
 */
using System;
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace SyncfusionMvcApplication90.Models
{
    public class Order
    {
        public int OrderID { get; set; }
        public string CustomerID { get; set; }
        public int? EmployeeID { get; set; }
        public DateTime? OrderDate { get; set; }
        public decimal? Freight { get; set; }
        public string ShipName { get; set; }
        public string ShipAddress { get; set; }
        public string ShipCity { get; set; }
        public string ShipRegion { get; set; }
        public string ShipPostalCode { get; set; }
        public string ShipCountry { get; set; }
    }

    public class EditableOrder : Order
    {
        public bool Verified { get; set; }
    }

    public class NORTHWNDEntities3 : DbContext
    {
        public DbSet<Order> Orders { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            // Runs once per new context instance; if the entry is missing, the indexer gives null
            // and reading ConnectionString throws.
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["NORTHWNDEntities3"].ConnectionString);
        }
    }
}

/*
 * Keeps up to 200 orders per user session, loaded from the Northwind entity context on first
 * access, and every other method reads or changes that same list through GetAllRecords. Because
 * the list object itself lives in Session["Orders"], inserts, removals and property changes last
 * for the session, but none are written back to the database. Verified is set once at load, from
 * Freight. HttpContext.Current and session state must be available whenever any method runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;


namespace SyncfusionMvcApplication90.Models
{
    public static class OrderRepository
    {
        public static IList<EditableOrder> GetAllRecords() {

            IList<EditableOrder> RowsData;
            // Only the first call in a session hits the database. Later calls reuse the stored
            // list.
            if (HttpContext.Current.Session["Orders"] == null)
            {
                // The context is disposed after ToList has materialized the rows. The chained
                // assignment stores one list in both Session and RowsData.
                using (NORTHWNDEntities3 Northwind = new NORTHWNDEntities3())
                HttpContext.Current.Session["Orders"] = RowsData = Northwind.Orders.Take(200).Select(ord => new EditableOrder {
                    OrderID = ord.OrderID,
                    OrderDate = ord.OrderDate,
                    CustomerID = ord.CustomerID,
                    EmployeeID = ord.EmployeeID,
                    Freight = ord.Freight,
                    ShipAddress = ord.ShipAddress,
                    ShipCity = ord.ShipCity,
                    ShipName = ord.ShipName,
                    ShipPostalCode = ord.ShipPostalCode,
                    ShipRegion = ord.ShipRegion,
                    ShipCountry = ord.ShipCountry
                }).ToList();
                foreach (var order in RowsData)
                {
                    Decimal? freight = order.Freight;
                    // Comparing a null Freight to 30 yields false, so null gives false. For
                    // example, 32.38 gives true, while exactly 30 gives false.
                    if (freight > 30 && freight != null)
                        order.Verified = true;
                    else
                        order.Verified = false;
                }
               
            }
           else
           {
                // The cast relies on Session["Orders"] holding the list stored above.
                RowsData = (IList<EditableOrder>)HttpContext.Current.Session["Orders"];
           }
            return RowsData;
        }
        public static void Add(EditableOrder order)
        {
            GetAllRecords().Insert(0, order);
        }
        public static void Add(List<EditableOrder> order)
        {
            foreach (var temp in order)
            {
                // Each item goes to the front, so adding [a, b] leaves b, a ahead of the existing
                // orders.
                GetAllRecords().Insert(0, temp);
            }
        }
        // Get the particular editable order record and remove it
        public static void Delete(int OrderID)
        {
            // Matches by OrderID and takes the first hit if IDs repeat. With no match, data is
            // null and nothing is removed.
            var data = GetAllRecords().Where(o => o.OrderID == OrderID).FirstOrDefault();
            GetAllRecords().Remove(data);
        }
        public static void Delete(List<EditableOrder> order)
        {
            foreach (var temp in order)
            {
                var data = GetAllRecords().Where(o => o.OrderID == temp.OrderID).FirstOrDefault();
                GetAllRecords().Remove(data);
            }
        }
        
        public static void Update(EditableOrder order)
        {
            var data = GetAllRecords().Where(o => o.OrderID == order.OrderID).FirstOrDefault();
            // An unknown OrderID is ignored. Nothing is added in its place.
            if (data != null)
            {
                data.OrderID = order.OrderID;
                data.OrderDate = order.OrderDate;
                data.CustomerID = order.CustomerID;
                data.EmployeeID = order.EmployeeID;
                data.Freight = order.Freight;
                data.ShipAddress = order.ShipAddress;
                data.ShipCity = order.ShipCity;
                data.ShipName = order.ShipName;
                data.ShipPostalCode = order.ShipPostalCode;
                data.ShipRegion = order.ShipRegion;
                data.ShipCountry = order.ShipCountry;
                // Verified is copied from the input as given and is not recomputed from Freight.
                data.Verified = order.Verified;
            }
        }
        public static void Update(List<EditableOrder> order)
        {
            foreach (var temp in order)
            {
                // Each item is matched and applied independently, with the same rules as the
                // single-order Update.
                var data = GetAllRecords().Where(o => o.OrderID == temp.OrderID).FirstOrDefault();
                if (data != null)
                {
                    data.OrderID = temp.OrderID;
                    data.OrderDate = temp.OrderDate;
                    data.CustomerID = temp.CustomerID;
                    data.EmployeeID = temp.EmployeeID;
                    data.Freight = temp.Freight;
                    data.ShipAddress = temp.ShipAddress;
                    data.ShipCity = temp.ShipCity;
                    data.ShipName = temp.ShipName;
                    data.ShipPostalCode = temp.ShipPostalCode;
                    data.ShipRegion = temp.ShipRegion;
                    data.ShipCountry = temp.ShipCountry;
                    data.Verified = temp.Verified;
                }
            }
        }
    }

}

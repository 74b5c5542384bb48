/*
 * Tests GridController and OrderRepository over the live database and a hand-built HttpContext
 * with session state. xUnit makes a new GridTests for every test, so each test starts with a fresh
 * context and empty session. Orders is reread on each access and compared by reference, so the
 * tests rely on GetAllRecords returning one list that the actions change in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.SessionState;
using Syncfusion.JavaScript;
using SyncfusionMvcApplication90.Controllers;
using SyncfusionMvcApplication90.Models;
using Xunit;

namespace SyncfusionMvcApplication90.Tests
{
    public class GridTests
    {
        private readonly GridController grid;

        public GridTests()
        {
            // Mono then reads the site's Web.config from the test output.
            var domain = AppDomain.CurrentDomain;
            domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            domain.SetData(".appVPath", "/");
            domain.SetData(".appPath", domain.BaseDirectory);
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
            // A writable in-process session with id s and a 20-minute timeout, attached so
            // HttpContext.Current.Session is this container rather than null.
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s",
                new SessionStateItemCollection(), null, 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            grid = new GridController();
        }

        private static IList<EditableOrder> Orders => OrderRepository.GetAllRecords();

        private static List<EditableOrder> Batch(int id, string city = "Lille") => new List<EditableOrder> { new EditableOrder { OrderID = id, ShipCity = city } };

        /// <summary>
        /// Unwraps the JSON payload and reads its result or count property by reflection; an
        /// unknown name makes GetProperty return null and GetValue throw.
        /// </summary>
        private object DataSource(DataManager dm, string name)
        {
            var data = ((JsonResult)grid.DataSource(dm)).Data;
            return data.GetType().GetProperty(name).GetValue(data);
        }

        [Fact]
        public void GridPageShowsTheSessionOrdersFromTheDatabase()
        {
            Assert.Same(Orders, ((ViewResult)grid.GridFeatures()).ViewBag.datasource);
            Assert.Contains(Orders, o => o.OrderID == 10248 && o.ShipCity == "Reims" && o.Verified);
        }

        [Fact]
        public void FirstCallLoadsAtMost200AndVerifiesOnlyFreightAbove30()
        {
            var db = new NORTHWNDEntities3();
            // i % 3 picks index 1, 2, 0 in turn: i=1 gets 30.01, i=2 null, i=3 exactly 30, so 80
            // rows of each with ids -1 to -240.
            var added = Enumerable.Range(1, 240).Select(i => new Order { OrderID = -i, Freight = new decimal?[] { 30m, 30.01m, null }[i % 3] }).ToList();
            db.Orders.AddRange(added);
            db.SaveChanges();
            try
            {
                Assert.Equal(200, Orders.Count);
                // Lifted comparison: null > 30 and 30 > 30 are both false, so only the 30.01
                // orders may be verified.
                Assert.All(Orders, o => Assert.Equal(o.Freight > 30, o.Verified));
            }
            finally
            {
                db.Orders.RemoveRange(added);
                db.SaveChanges();
            }
        }

        [Fact]
        public void DataSourceReturnsTheSessionListAndItsCount()
        {
            var count = (int)DataSource(new DataManager(), "count");
            grid.Insert(new EditableOrder());
            Assert.Equal(count + 1, DataSource(new DataManager(), "count"));
            // With no filter, sort or paging, result must hold the session orders in list order.
            Assert.Equal(Orders, (IEnumerable<object>)DataSource(new DataManager(), "result"));
        }

        [Fact]
        public void DataSourceFiltersSortsAndPages()
        {
            var brazilOrAbove100 = new WhereFilter { IsComplex = true, Condition = "or", Predicates = new List<WhereFilter>
            {
                new WhereFilter { Field = "ShipCountry", Operator = "startswith", Value = "bra", IgnoreCase = true },
                new WhereFilter { Field = "Freight", Operator = "greaterthan", Value = "100" }
            } };
            var sorted = new List<Sort> { new Sort { Name = "ShipCountry" }, new Sort { Name = "Freight", Direction = "descending" } };
            // Matches are orders whose country starts with bra in any case or whose freight
            // exceeds 100, sorted by country ascending (null Direction) then freight descending;
            // Skip 1 and Take 2 keep the second and third.
            var result = DataSource(new DataManager { Skip = 1, Take = 2, Where = new List<WhereFilter> { brazilOrAbove100 }, Sorted = sorted }, "result");
            Assert.Equal(new[] { 10250, 10253 }, ((IEnumerable<object>)result).Select(o => ((Order)o).OrderID));
        }

        [Fact]
        public void InsertPutsTheOrderAtTheFront()
        {
            var order = new EditableOrder();
            // Insert hands back the very session list, with the new order at index 0.
            Assert.Same(Orders, ((JsonResult)grid.Insert(order)).Data);
            Assert.Same(order, Orders[0]);
        }

        [Fact]
        public void UpdateEditsTheOrderInPlace()
        {
            var order = Orders[3];
            // Only OrderID, ShipCity and Verified are set; the assertion expects Freight to end
            // null, so unset fields of the posted order overwrite the stored ones too.
            grid.Update(new EditableOrder { OrderID = order.OrderID, ShipCity = "Lille", Verified = true });
            Assert.True(order.ShipCity == "Lille" && order.Freight == null && order.Verified);
        }

        [Fact]
        public void InvalidInputGives400WithEveryMessage()
        {
            grid.ModelState.AddModelError("OrderID", "A");
            grid.ModelState.AddModelError("Freight", "B");
            // Null orders suffice since the invalid ModelState must stop both actions first; the
            // description joins the errors in insertion order with " | ".
            foreach (HttpStatusCodeResult result in new[] { grid.Insert(null), grid.Update(null) })
            {
                Assert.Equal(400, result.StatusCode);
                Assert.Equal("A | B", result.StatusDescription);
            }
        }

        [Fact]
        public void UnmatchedOrderIdChangesAndRemovesNothing()
        {
            var cities = Orders.Select(o => o.ShipCity).ToList();
            // Id 5 is expected to match no order, so none of these calls may change or drop any
            // city.
            grid.Update(Batch(5)[0]);
            OrderRepository.Update(Batch(5));
            OrderRepository.Delete(5);
            OrderRepository.Delete(Batch(5));
            Assert.Equal(cities, Orders.Select(o => o.ShipCity));
        }

        [Fact]
        public void RepositoryBatchCallsAddDeleteAndUpdate()
        {
            var count = Orders.Count;
            OrderRepository.Add(Batch(1).Concat(Batch(2)).ToList());
            // Each added order goes to the front in turn, so the later one, id 2, leads.
            Assert.Equal(new[] { 2, 1 }, Orders.Take(2).Select(o => o.OrderID));
            OrderRepository.Update(Batch(1, "Graz"));
            Assert.Equal("Graz", Orders[1].ShipCity);
            OrderRepository.Delete(2);
            OrderRepository.Delete(Batch(1));
            Assert.Equal(count, Orders.Count);
        }
    }
}

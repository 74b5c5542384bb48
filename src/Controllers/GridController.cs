/*
 * Serves a grid page and the JSON endpoints it calls, all backed by the session-held order list in
 * OrderRepository. GridFeatures places the full list in ViewBag. DataSource runs the client's
 * DataManager query through DataOperations. Insert and Update check model binding, change the
 * shared list, then send back every record.
 */
using Syncfusion.JavaScript;
using Syncfusion.JavaScript.DataSources;
using System.Web.Mvc;
using SyncfusionMvcApplication90.Models;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SyncfusionMvcApplication90.Controllers
{
    public class GridController : Controller
    {
        public ActionResult GridFeatures()
        {
            var datasource = OrderRepository.GetAllRecords();
            ViewBag.datasource = datasource;
            return View();
        }
        public ActionResult DataSource(DataManager dm)
        {
            DataOperations operation = new DataOperations();
            // DataOperations.Execute applies the paging, sorting and filtering described by dm to
            // the in-memory list and returns only the matching slice.
            IEnumerable data = operation.Execute(OrderRepository.GetAllRecords().ToList(), dm);
            // Count is read from the whole stored list, separately from the query result above.
            return Json(new { result = data, count = OrderRepository.GetAllRecords().Count }, JsonRequestBehavior.AllowGet);
        }
        public ActionResult Insert(EditableOrder value)
        {
            // On invalid input the repository is left untouched. Messages are joined with " | ",
            // so "A" and "B" become "A | B", sent as the 400 status description.
            if (!ModelState.IsValid)
            {
                //include all the model validation messages in the error response
                var errors = string.Join(" | ", ModelState.Values.SelectMany(v => v.Errors)
                            .Select(e => e.ErrorMessage));
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, errors);
            }

            // Add inserts at index 0, so the new order is first in the returned list.
            OrderRepository.Add(value);
            var allRecords = OrderRepository.GetAllRecords();
            return Json(allRecords, JsonRequestBehavior.AllowGet);
        }
        public ActionResult Update(EditableOrder value)
        {
            // Same validation path as Insert. Nothing is changed unless every bound field passes.
            if (!ModelState.IsValid)
            {
                //include all the model validation messages in the error response
                var errors = string.Join(" | ", ModelState.Values.SelectMany(v => v.Errors)
                            .Select(e => e.ErrorMessage));
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, errors);
            }

            OrderRepository.Update(value);
            return Json(OrderRepository.GetAllRecords(), JsonRequestBehavior.AllowGet);
        }
    }
    
}

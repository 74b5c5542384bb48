<%@ Application Inherits="SyncfusionMvcApplication90.MvcApplication" %>

<%@ Application Inherits="Elmerio.Connect.Web.MvcApplication" Language="C#" %>

<%@ Application Inherits="Elmerio.EventBroker.Web.MvcApplication" Language="C#" %>

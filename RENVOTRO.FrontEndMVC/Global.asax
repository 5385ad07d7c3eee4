<%@ Application Inherits="RENVOTRO.FrontEndMVC.MvcApplication" Language="C#" %>

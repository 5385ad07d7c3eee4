<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>RENVOTRO - About RENVOTRO</title></head>
<body>
    <h1>About RENVOTRO</h1>
    <p>RENVOTRO collects reports of contaminated localities, with photos.</p>
    <p><%: Html.ActionLink("Report a locality", "Index") %></p>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>RENVOTRO - Upload photos</title></head>
<body>
    <h1>Upload photos</h1>
    <p>Report a locality first, then add its photos.</p>
    <p><%: Html.ActionLink("Report a locality", "Index") %></p>
</body>
</html>

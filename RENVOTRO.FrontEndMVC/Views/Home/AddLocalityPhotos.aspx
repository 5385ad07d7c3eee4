<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>RENVOTRO - Photos added</title></head>
<body>
    <h1>Photos added</h1>
    <p>The photos are stored; their thumbnails are being made.</p>
    <p><%: Html.ActionLink("Report a locality", "Index") %></p>
</body>
</html>

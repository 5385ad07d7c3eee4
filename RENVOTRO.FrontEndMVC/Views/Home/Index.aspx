<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>RENVOTRO - report a locality</title></head>
<body>
    <h1>Report a contaminated locality</h1>
    <form action="<%: Url.Action("AddLocality", "Home") %>" method="post">
        <p><label>Name <input name="LocalityName" /></label></p>
        <p><label>Description <textarea name="Description"></textarea></label></p>
        <p><label>Your e-mail <input name="Email" /></label></p>
        <p><label>State <select name="LocalityState"><option>Contamined</option><option>Clean</option></select></label></p>
        <p><label>Latitude <input name="lat" /></label> <label>Longitude <input name="lng" /></label></p>
        <p><label>Country code <input name="CountryNameCode" /></label></p>
        <p><label>Administrative area <input name="CountryAdministrativeAreaName" /></label></p>
        <p><label>Town <input name="LocalityTown" /></label></p>
        <p><input type="submit" value="Add the locality" /></p>
    </form>
    <p><%: Html.ActionLink("Upload", "Upload") %> | <%: Html.ActionLink("About", "About") %></p>
</body>
</html>

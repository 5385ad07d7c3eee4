<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl" %>
<% var locality = (RENVOTRO.Data.Entities.ILocality)ViewData["locality"]; %>
<h2>The locality <%: locality.Name %> is stored</h2>
<p>Country <%: locality.PartitionKey %>, key <%: locality.RowKey %></p>
<form action="<%: Url.Action("AddLocalityPhotos", "Home") %>" method="post" enctype="multipart/form-data">
    <p><input type="file" name="photo1" /></p>
    <p><input type="file" name="photo2" /></p>
    <p><input type="file" name="photo3" /></p>
    <p><input type="submit" value="Add the photos" /></p>
</form>

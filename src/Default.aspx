<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/Site.Master" Inherits="System.Web.UI.Page" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h1>GALRINEX</h1>
    <p>Bienvenido. Consulte los <a href="Talleres">talleres informativos</a> y preinscríbase en línea,
        envíe una <a href="UIP">solicitud de información pública</a> o conozca <a href="Somos">quiénes somos</a>.</p>
</asp:Content>

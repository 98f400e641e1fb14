<%@ Page Title="Confirmación de cuenta" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Confirm.aspx.cs" Inherits="GALRINEX.Account.Confirm" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Confirmación de cuenta</h2>
    <asp:PlaceHolder runat="server" ID="successPanel" ViewStateMode="Disabled" Visible="false">
        <p>Gracias por confirmar su cuenta. Haga clic <asp:HyperLink ID="login" runat="server" NavigateUrl="~/Account/Login">aquí</asp:HyperLink> para iniciar sesión.</p>
    </asp:PlaceHolder>
    <asp:PlaceHolder runat="server" ID="errorPanel" ViewStateMode="Disabled" Visible="false">
        <p class="error">Se ha producido un error.</p>
    </asp:PlaceHolder>
</asp:Content>

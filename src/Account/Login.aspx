<%@ Page Title="Iniciar sesión" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="GALRINEX.Account.Login" %>
<%@ Register Src="~/Account/OpenAuthProviders.ascx" TagPrefix="uc" TagName="OpenAuthProviders" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Iniciar sesión</h2>
    <asp:PlaceHolder runat="server" ID="ErrorMessage" Visible="false">
        <p class="error"><asp:Literal runat="server" ID="FailureText" /></p>
    </asp:PlaceHolder>
    <p>Correo electrónico: <asp:TextBox runat="server" ID="Email" /></p>
    <p>Contraseña: <asp:TextBox runat="server" ID="Password" TextMode="Password" /></p>
    <p><asp:CheckBox runat="server" ID="RememberMe" Text="¿Recordar cuenta?" /></p>
    <asp:Button runat="server" OnClick="LogIn" Text="Iniciar sesión" />
    <p><asp:HyperLink runat="server" ID="RegisterHyperLink" ViewStateMode="Disabled">Registrarse como usuario nuevo</asp:HyperLink>
        | <a runat="server" href="~/Account/ForgotPassword">¿Olvidó su contraseña?</a></p>
    <uc:OpenAuthProviders runat="server" ID="OpenAuthLogin" />
</asp:Content>

<%@ Page Title="¿Olvidó su contraseña?" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ForgotPassword.aspx.cs" Inherits="GALRINEX.Account.ForgotPassword" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>¿Olvidó su contraseña?</h2>
    <asp:PlaceHolder ID="loginForm" runat="server">
        <asp:PlaceHolder runat="server" ID="ErrorMessage" Visible="false">
            <p class="error"><asp:Literal runat="server" ID="FailureText" /></p>
        </asp:PlaceHolder>
        <p>Correo electrónico: <asp:TextBox runat="server" ID="Email" /></p>
        <asp:Button runat="server" OnClick="Forgot" Text="Enviar" />
    </asp:PlaceHolder>
    <asp:PlaceHolder runat="server" ID="DisplayEmail" Visible="false">
        <p>Revise su correo electrónico para restablecer la contraseña.</p>
    </asp:PlaceHolder>
</asp:Content>

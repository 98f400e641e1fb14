<%@ Page Title="Registrarse" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="GALRINEX.Account.Register" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Registrarse</h2>
    <p class="error"><asp:Literal runat="server" ID="ErrorMessage" /></p>
    <p>Correo electrónico: <asp:TextBox runat="server" ID="Email" /></p>
    <p>Contraseña: <asp:TextBox runat="server" ID="Password" TextMode="Password" /></p>
    <p>Confirmar contraseña: <asp:TextBox runat="server" ID="ConfirmPassword" TextMode="Password" />
        <asp:CompareValidator runat="server" ControlToCompare="Password" ControlToValidate="ConfirmPassword"
            CssClass="error" Display="Dynamic" ErrorMessage="La contraseña y la confirmación no coinciden." /></p>
    <asp:Button runat="server" OnClick="CreateUser_Click" Text="Registrarse" />
</asp:Content>

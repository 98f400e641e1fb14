<%@ Page Title="Comprobar número de teléfono" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="VerifyPhoneNumber.aspx.cs" Inherits="GALRINEX.Account.VerifyPhoneNumber" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Comprobar número de teléfono</h2>
    <p><asp:Literal runat="server" ID="Mensaje" /></p>
    <asp:HiddenField runat="server" ID="PhoneNumber" />
    <p>Código: <asp:TextBox runat="server" ID="Code" /></p>
    <asp:Button runat="server" OnClick="Code_Click" Text="Enviar" />
</asp:Content>

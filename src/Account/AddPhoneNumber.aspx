<%@ Page Title="Número de teléfono" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AddPhoneNumber.aspx.cs" Inherits="GALRINEX.Account.AddPhoneNumber" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Número de teléfono</h2>
    <p class="error"><asp:Literal runat="server" ID="ErrorMessage" /></p>
    <p>Número de teléfono: <asp:TextBox runat="server" ID="PhoneNumber" /></p>
    <asp:Button runat="server" OnClick="PhoneNumber_Click" Text="Enviar código" />
</asp:Content>

<%@ Page Title="Bloqueado" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Lockout.aspx.cs" Inherits="GALRINEX.Account.Lockout" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Bloqueado.</h2>
    <p class="error">Esta cuenta se ha bloqueado; inténtelo de nuevo más tarde.</p>
</asp:Content>

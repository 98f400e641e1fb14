<%@ Page Title="Somos" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Somos.aspx.cs" Inherits="GALRINEX.Somos" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Quiénes somos</h2>
    <p>GALRINEX ofrece talleres informativos para padres de familia y atiende las solicitudes de información pública.</p>
</asp:Content>

<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="OpenAuthProviders.ascx.cs" Inherits="GALRINEX.Account.OpenAuthProviders" %>
<p>No hay servicios de inicio de sesión externos configurados.</p>

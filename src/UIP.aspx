<%@ Page Title="Solicitud de información pública" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="UIP.aspx.cs" Inherits="GALRINEX.UIP" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Solicitud de información pública</h2>
    <p>Nombre del solicitante: <asp:TextBox ID="txtNombresolicitud" runat="server" /></p>
    <p><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCorreo" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+"
        CssClass="error" Display="Dynamic" ErrorMessage="Correo no válido. " />
        Correo: <asp:TextBox ID="txtCorreo" runat="server" /></p>
    <p><asp:RegularExpressionValidator ID="reDigitos" runat="server" ControlToValidate="txtTelefono" ValidationExpression="\d{8}"
        CssClass="error" Display="Dynamic" ErrorMessage="Ingrese 8 dígitos. " />
        Teléfono: <asp:TextBox ID="txtTelefono" runat="server" MaxLength="8" /></p>
    <p>Solicitud:<br /><asp:TextBox ID="txtBodyEmail" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
    <asp:LinkButton ID="lbEnviarSolicitud" runat="server" Text="Enviar" OnClick="lbEnviarSolicitud_Click" />
    | <asp:LinkButton ID="lbBorrarSolicitud" runat="server" Text="Borrar" OnClick="lbBorrarSolicitud_Click" CausesValidation="false" />
    <div id="modalMensaje" class="modal">
        <h3><asp:Label ID="lblTituloModal" runat="server" /></h3>
        <p><asp:Label ID="lblContenidoModal" runat="server" /></p>
        <asp:LinkButton ID="CerrarModalMsj" runat="server" Text="Cerrar" OnClick="CerrarModalMensaje" CausesValidation="false" />
    </div>
</asp:Content>

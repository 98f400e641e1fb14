<%@ Page Title="Talleres" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Talleres.aspx.cs" Inherits="GALRINEX.Talleres" %>
<asp:Content runat="server" ContentPlaceHolderID="MainContent">
    <h2>Talleres informativos</h2>
    <asp:Label ID="lblTalleres" runat="server" Visible="false" />
    <asp:GridView ID="gvTalleres" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField HeaderText="No."><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Fecha"><ItemTemplate><asp:Label ID="lblFECHA_TALLER" runat="server" Text='<%# Eval("FECHA_TALLER") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Lugar"><ItemTemplate><asp:Label ID="lblLUGAR" runat="server" Text='<%# Eval("LUGAR") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Hora"><ItemTemplate><asp:Label ID="lblHORA_TALLER" runat="server" Text='<%# Eval("HORA_TALLER") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Button runat="server" Text="Preinscribirse" OnClick="btnPre_Click" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div id="modalPreinscripcion" class="modal">
        <h3><asp:Label ID="lblTituloModalPre" runat="server" /></h3>
        <p><asp:Label ID="lblContenidoModalPre" runat="server" /></p>
        <p>Nombre del padre: <asp:TextBox ID="txtNombrePadre" runat="server" /></p>
        <p>Nombre de la madre: <asp:TextBox ID="txtNombreMadre" runat="server" /></p>
        <p><asp:RegularExpressionValidator ID="reDigitos" runat="server" ControlToValidate="txtTelefono" ValidationExpression="\d{8}"
            CssClass="error" Display="Dynamic" ErrorMessage="Ingrese 8 dígitos. " />
            Teléfono: <asp:TextBox ID="txtTelefono" runat="server" MaxLength="8" /></p>
        <p><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCorreo" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+"
            CssClass="error" Display="Dynamic" ErrorMessage="Correo no válido. " />
            Correo: <asp:TextBox ID="txtCorreo" runat="server" /></p>
        <p>Cantidad de personas:
            <asp:DropDownList ID="ddlCantidad" runat="server">
                <asp:ListItem Value="0" Text="Seleccione" />
                <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" />
            </asp:DropDownList></p>
        <asp:LinkButton ID="lbPreinscripcion" runat="server" Text="Enviar preinscripción" OnClick="lbPreinscripcion_Click" />
        | <a href="#" onclick="document.getElementById('modalPreinscripcion').style.display = 'none'; return false;">Cancelar</a>
    </div>
    <div id="modalMensaje" class="modal">
        <h3><asp:Label ID="lblTituloModal" runat="server" /></h3>
        <p><asp:Label ID="lblContenidoModal" runat="server" /></p>
        <asp:LinkButton ID="CerrarModalMsj" runat="server" Text="Cerrar" OnClick="CerrarModalMensaje" CausesValidation="false" />
    </div>
</asp:Content>

/*
 * Lists workshops and takes pre-registrations for them. On the first load it fetches workshops
 * through clsTaller and either binds them to the grid or shows a "none available" label. A row's
 * button stores that workshop's id in session and opens the pre-registration modal. The modal's
 * submit checks names and attendee count, then calls Preinscripcion with the stored id. Outcomes
 * and errors appear in a client-side message modal, opened by a registered startup script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GALRINEX.Clases;
using System.Data;

namespace GALRINEX
{
    public partial class Talleres : System.Web.UI.Page
    {
        /// <summary>
        /// A fresh page object, and with it a fresh clsTaller and connection, is created for each
        /// request.
        /// </summary>
        clsTaller objTaler = new clsTaller();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the initial GET queries the database; postbacks leave the grid with whatever
            // state it restored.
            if(!IsPostBack)
            {
                try
                {
                    Respuesta obj = objTaler.ConsultaTalleres();
                    if(obj.Codigo == 0)
                    {
                        // The cast is made only when Codigo is 0, the case where Valor holds a
                        // DataTable; on other codes Valor may be null or false.
                        DataTable dtt = (DataTable)obj.Valor;
                        if (dtt.Rows.Count > 0)
                        {
                            lblTalleres.Visible = false;
                            gvTalleres.Visible = true;
                            gvTalleres.DataSource = dtt;
                            gvTalleres.DataBind();
                        }
                        else
                        {
                            gvTalleres.Visible = false;
                            lblTalleres.Visible = true;
                            lblTalleres.Text = "No hay talleres informativos disponibles para inscripción en linea";
                        }
                    }
                    else
                    {
                        // A non-zero code is turned into an exception so the catch below is the
                        // single path that shows errors.
                        throw new Exception("Error al obtener Talleres, " + obj.ErrorMsg1);
                    }
                }
                catch(Exception ex)
                {
                    MostarMensaje("Error", "Ocurrio un error durante la carga <br> " + ex.Message);
                }
               
            }
        }

        protected void btnPre_Click(object sender, EventArgs e)
        {
            try
            {
                Button Btn = (Button)sender;
                // The button's parent is the grid cell, and the cell's parent is the row; nesting
                // the button inside another container in the template would break this cast.
                GridViewRow gvr = (GridViewRow)Btn.Parent.Parent;
                Label lblID = (Label)gvr.FindControl("lblID");
                // Session carries the chosen id to lbPreinscripcion_Click on a later postback.
                Session["TALLERID"] = lblID.Text;
                Label lblFECH = (Label)gvr.FindControl("lblFECHA_TALLER");
                Label lblLugar = (Label)gvr.FindControl("lblLUGAR");
                Label lblHora = (Label)gvr.FindControl("lblHORA_TALLER");
                // Substring(0, 5) keeps "09:30" from "09:30:00"; a time text shorter than five
                // characters throws and ends in the catch.
                MostarPreinscripcion("Preinscripción Taller Informativo", "Taller informativo de fecha " + lblFECH.Text + " a realizarse en " + lblLugar.Text + " a las " + lblHora.Text.Substring(0, 5) + " horas. \n <br>");
            }
            catch (Exception ex)
            {
                MostarMensaje("Error", "Error en Preinscripción "+ex.Message);
            }
        }

        protected void CerrarModalMensaje(object sender, EventArgs e)
        {
            // All three script helpers use the key "Modal", so within one request only the first
            // script registered under it is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "Modal", "OcultarModalMensaje();", true);
        }

        protected void MostarMensaje(string Titulo, string Mensaje)
        {
            string script;
            lblTituloModal.Text = Titulo;
            lblContenidoModal.Text = Mensaje;
            script = "MostrarModalMensaje();";
            // The labels are filled server-side first, so the modal opened by this script shows
            // the new title and text.
            ClientScript.RegisterStartupScript(this.GetType(), "Modal", script, true);
        }

        protected void MostarPreinscripcion(string Titulo, string Mensaje)
        {
            string script;
            lblTituloModalPre.Text = Titulo;
            lblContenidoModalPre.Text = Mensaje;
            script = "MostrarModalPreinscripcion();";
            ClientScript.RegisterStartupScript(this.GetType(), "Modal", script, true);
        }

        protected void lbPreinscripcion_Click(object sender, EventArgs e)
        {
            try
            {
                // At least one parent name is required; a name of only spaces counts as blank.
                if(txtNombrePadre.Text.Trim() == "" && txtNombreMadre.Text.Trim() == "")
                {
                    MostarMensaje("Error", "No puede dejar en blanco los campos: <br> Nombre del Padre <br> Nombre de la Madre <br> Ingrese al menos uno de los dos.");
                }
                else if (Convert.ToInt32(ddlCantidad.SelectedValue) < 1)
                {
                    MostarMensaje("Error", "Por favor selecciones la cantidad de personas a asistir");
                }
                else
                {
                    string telefono = txtTelefono.Text;
                    int cantidad = Convert.ToInt32(ddlCantidad.SelectedValue);

                    // If the session has expired or no row was chosen, Session["TALLERID"] is
                    // null, ToString throws, and the catch shows the error.
                    Respuesta obj = objTaler.Preinscripcion(Convert.ToInt32(Session["TALLERID"].ToString()), 
                        telefono, 
                        cantidad, 
                        txtNombrePadre.Text.Trim() == "" ? null : txtNombrePadre.Text.ToUpper(),
                        txtNombreMadre.Text.Trim() == "" ? null : txtNombreMadre.Text.ToUpper(),
                        txtCorreo.Text.Trim() == "" ? null : txtCorreo.Text);

                    if (obj.Codigo == 0)
                    {
                        // Shown only when the procedure reports code 0.
                        MostarMensaje("Reservado", "Su reservación al taller fue registrada con éxito <br> estaremos en comunicación con usted.");
                    }
                    else
                    {
                        // Both procedure messages are joined into the exception text that the
                        // catch displays.
                        throw new Exception("Al intentar almacenar Preinscripción <br>Error: " + obj.ErrorMsg1 + "<br>" + obj.ErrorMsg2);
                    }
                }
           }
            catch (Exception ex)
            {
                MostarMensaje("Error", "Error en Preinscripción "+ex.Message);
            }
        }
    }

}

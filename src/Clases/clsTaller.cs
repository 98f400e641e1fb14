/*
 * Data access for workshops. ConsultaTalleres lists them through SP_CONSULTA_TALLERES, and
 * Preinscripcion records a pre-registration through SP_PREINSCRIPCION_TALLER. Both methods open
 * the same connection field, built from the ConexionDB app setting, and close it on every path
 * after a successful open. Both read any result rows into a DataTable and then check the
 * @o_CODIGO_RESP output. "0" puts the table in Respuesta.Valor; any other value returns the
 * procedure's two error messages with Codigo -1.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace GALRINEX.Clases
{
    public class clsTaller
    {
        private SqlDataReader reader;
        /// <summary>
        /// Both methods open this one field, so on a given instance a call must finish and close it
        /// before the next call can open it again.
        /// </summary>
        private SqlConnection cn = new SqlConnection(ConfigurationManager.AppSettings.Get("ConexionDB"));

        


        /// <summary>
        /// Takes no input. A successful call that finds no workshops still gives Codigo 0 with an
        /// empty table.
        /// </summary>
        public Respuesta ConsultaTalleres()
        {
            Respuesta resp = new Respuesta();
            DataTable dt = new DataTable();

            try
            {
                cn.Open();
            }
            catch (Exception ex)
            {
                // If the open fails, Valor is false, unlike the null used for the other failures.
                resp.Codigo = -1;
                resp.ErrorMsg1 = "Error al abrir conexión a base de datos";
                resp.ErrorMsg2 = ex.Message;
                resp.Valor = false;
                return resp;
            }

            try
            {
                var comm = new SqlCommand("SP_CONSULTA_TALLERES", cn);
                comm.CommandType = CommandType.StoredProcedure;
                var oParam1 = new SqlParameter("@o_CODIGO_RESP", SqlDbType.Int);
                oParam1.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam1);
                var oParam2 = new SqlParameter("@o_MSG_ERROR1", SqlDbType.NVarChar);
                oParam2.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam2);
                var oParam3 = new SqlParameter("@o_MSG_ERROR2", SqlDbType.NVarChar);
                oParam3.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam3);
                // Output NVarChar parameters need a size; each error message is capped at 150
                // characters.
                comm.Parameters["@o_MSG_ERROR1"].Size = 150;
                comm.Parameters["@o_MSG_ERROR2"].Size = 150;

                reader = comm.ExecuteReader();
                // Rows are loaded first, because output parameter values are only set after the
                // result set has been read.
                dt.Load(reader);


                string an_resultado = comm.Parameters["@o_CODIGO_RESP"].Value.ToString();

                // The output code is compared as text: "0" is success, and any other value,
                // including an empty one, is treated as an error.
                if (an_resultado == "0")
                {
                    cn.Close();
                    resp.Codigo = 0;
                    resp.ErrorMsg1 = string.Empty;
                    resp.ErrorMsg2 = string.Empty;
                    resp.Valor = dt;
                }
                else
                {
                    cn.Close();
                    resp.Codigo = -1;
                    resp.ErrorMsg1 = comm.Parameters["@o_MSG_ERROR1"].Value.ToString();
                    resp.ErrorMsg2 = comm.Parameters["@o_MSG_ERROR2"].Value.ToString();
                    resp.Valor = null;
                }
            }
            catch (Exception ex)
            {
                // Execution exceptions close the connection and report the exception's message and
                // full text in the two error fields.
                cn.Close();
                resp.Codigo = -1;
                resp.ErrorMsg1 = ex.Message;
                resp.ErrorMsg2 = ex.ToString();
                resp.Valor = null;
            }

            return resp;
        }

        /// <summary>
        /// IDTaller, Telefono and Cantidad are always sent. The two names and the email are sent
        /// only when non-null; otherwise the parameter is left out, and the procedure handles its
        /// absence.
        /// </summary>
        public Respuesta Preinscripcion(int IDTaller, string Telefono, int Cantidad, string NombrePadre = null, string NombreMadre = null, string Correo = null)
        {
            Respuesta resp = new Respuesta();
            DataTable dt = new DataTable();

            try
            {
                cn.Open();
            }
            catch (Exception ex)
            {
                resp.Codigo = -1;
                resp.ErrorMsg1 = "Error al abrir conexión a base de datos";
                resp.ErrorMsg2 = ex.Message;
                resp.Valor = false;
                return resp;
            }

            try
            {
                var comm = new SqlCommand("SP_PREINSCRIPCION_TALLER", cn);
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@iID_TALLER", IDTaller);
                // Only null omits a parameter; an empty string is still sent. Talleres turns blank
                // boxes into null before calling.
                if (NombrePadre != null) comm.Parameters.AddWithValue("@iNOMBRE_PADRE", NombrePadre);
                if (NombreMadre != null) comm.Parameters.AddWithValue("@iNOMBRE_MADRE", NombreMadre);
                if (Correo != null) comm.Parameters.AddWithValue("@iCORREO", Correo);
                comm.Parameters.AddWithValue("@iTELEFONO", Telefono);
                comm.Parameters.AddWithValue("@iCANTIDAD", Cantidad);

                var oParam1 = new SqlParameter("@o_CODIGO_RESP", SqlDbType.Int);
                oParam1.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam1);
                var oParam2 = new SqlParameter("@o_MSG_ERROR1", SqlDbType.NVarChar);
                oParam2.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam2);
                var oParam3 = new SqlParameter("@o_MSG_ERROR2", SqlDbType.NVarChar);
                oParam3.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam3);
                comm.Parameters["@o_MSG_ERROR1"].Size = 150;
                comm.Parameters["@o_MSG_ERROR2"].Size = 150;

                // Run through ExecuteReader, so any rows the procedure selects come back in Valor
                // on success.
                reader = comm.ExecuteReader();
                dt.Load(reader);


                string an_resultado = comm.Parameters["@o_CODIGO_RESP"].Value.ToString();

                // Success depends only on the procedure's output code, not on whether any rows
                // came back.
                if (an_resultado == "0")
                {
                    cn.Close();
                    resp.Codigo = 0;
                    resp.ErrorMsg1 = string.Empty;
                    resp.ErrorMsg2 = string.Empty;
                    resp.Valor = dt;
                }
                else
                {
                    cn.Close();
                    resp.Codigo = -1;
                    resp.ErrorMsg1 = comm.Parameters["@o_MSG_ERROR1"].Value.ToString();
                    resp.ErrorMsg2 = comm.Parameters["@o_MSG_ERROR2"].Value.ToString();
                    resp.Valor = null;
                }
            }
            catch (Exception ex)
            {
                // Execution errors close the connection and return the exception's message and
                // full text.
                cn.Close();
                resp.Codigo = -1;
                resp.ErrorMsg1 = ex.Message;
                resp.ErrorMsg2 = ex.ToString();
                resp.Valor = null;
            }

            return resp;
        }
    }
}

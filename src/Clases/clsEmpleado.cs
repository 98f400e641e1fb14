/*
 * Runs the SP_CONSULTA_CARNET stored procedure for one user id and wraps the outcome in a
 * Respuesta. The connection string comes from the ConexionDB app setting, and the connection is a
 * field that each call opens and closes. Result rows are loaded into a DataTable, then the
 * procedure's output code decides the outcome. A code of "0" returns the table; anything else
 * returns the procedure's two error messages with Codigo -1.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace GALRINEX.Clases
{
    public class clsEmpleado
    {
        private SqlDataReader reader;
        /// <summary>
        /// Built once per instance. ConsultaEmpleado opens and closes it, so calls on one instance
        /// must not overlap.
        /// </summary>
        private SqlConnection cn = new SqlConnection(ConfigurationManager.AppSettings.Get("ConexionDB"));



        public Respuesta ConsultaEmpleado(int ID)
        {
            Respuesta resp = new Respuesta();

            DataTable dt = new DataTable();

            try
            {
                cn.Open();
            }
            catch (Exception ex)
            {
                // On an open failure Valor is false rather than null, so callers must check Codigo
                // before casting Valor.
                resp.Codigo = -1;
                resp.ErrorMsg1 = "Error al abrir conexión a base de datos";
                resp.ErrorMsg2 = ex.Message;
                resp.Valor = false;
                return resp;
            }

            try
            {
                var comm = new SqlCommand("SP_CONSULTA_CARNET", cn);
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@i_ID_USUARIO", ID);
                var oParam1 = new SqlParameter("@o_CODIGO_RESP", SqlDbType.Int);
                oParam1.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam1);
                var oParam2 = new SqlParameter("@o_MSG_ERROR1", SqlDbType.NVarChar);
                oParam2.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam2);
                var oParam3 = new SqlParameter("@o_MSG_ERROR2", SqlDbType.NVarChar);
                oParam3.Direction = ParameterDirection.Output;
                comm.Parameters.Add(oParam3);
                // Output NVarChar parameters need an explicit size; 150 caps each returned message
                // at 150 characters.
                comm.Parameters["@o_MSG_ERROR1"].Size = 150;
                comm.Parameters["@o_MSG_ERROR2"].Size = 150;

                reader = comm.ExecuteReader();
                // Rows are read before the output parameters, whose values SqlClient fills in only
                // once the results have been consumed.
                dt.Load(reader);


                string an_resultado = comm.Parameters["@o_CODIGO_RESP"].Value.ToString();

                // The code is compared as text, so an int output of 0 matches "0".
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
                    // On a non-zero code the procedure's own messages are returned, and any rows
                    // already loaded are discarded.
                    cn.Close();
                    resp.Codigo = -1;
                    resp.ErrorMsg1 = comm.Parameters["@o_MSG_ERROR1"].Value.ToString();
                    resp.ErrorMsg2 = comm.Parameters["@o_MSG_ERROR2"].Value.ToString();
                    resp.Valor = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception during execution closes the connection and returns the exception's
                // message plus its full text.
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

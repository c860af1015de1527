/*
 * Opens MySQL connections from the "POS" connection string in the application config and fills
 * DataTables from parameterized SQL run on a connection the caller supplies.
 */
using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["POS"].ConnectionString);
            // The connection is returned already open, so the caller owns it and must close it.
            conn.Open();
            return conn;
        }

        public DataTable List(string sql, MySqlConnection conn, params MySqlParameter[] parameters)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            cmd.Parameters.AddRange(parameters);
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            return dt;
        }
    }
}

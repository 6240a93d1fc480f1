/*
 * Opens MySQL connections from the POSConnection configuration entry and loads SQL query results
 * into in-memory tables over a connection the caller has already opened.
 */
using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSUtil
{
    public class CDBUtil
    {
        /// <summary>
        /// The returned connection is already open, and the caller must close it.
        /// </summary>
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["POSConnection"].ConnectionString);
            conn.Open();
            return conn;
        }

        public DataTable List(string sSQL, MySqlConnection conn)
        {
            DataTable dt = new DataTable();
            new MySqlDataAdapter(sSQL, conn).Fill(dt);
            return dt;
        }
    }
}

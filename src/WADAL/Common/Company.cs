/*
 * Reads and updates rows of the MySQL Company table, using the Company connection string from the
 * application configuration. GetList returns matching rows as a DataSet. GetModel and Update work
 * on one row by Id through the model class of the same name.
 */
using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace QuasaLia.WADAL.Common
{
    public class Company
    {
        /// <summary>
        /// Read when the object is constructed, so a missing Company entry makes construction
        /// itself throw.
        /// </summary>
        private string connectionString = ConfigurationManager.ConnectionStrings["Company"].ConnectionString;

        /// <summary>
        /// strWhere is an SQL condition, added when it is not empty.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "SELECT Id, Name, Status, Recommended FROM Company";
            if (!String.IsNullOrEmpty(strWhere))
            {
                sql += " WHERE " + strWhere;
            }
            DataSet dataSet = new DataSet();
            // ORDER BY is appended after the optional WHERE so rows come back in ascending Id. The
            // adapter opens and closes its own connection.
            new MySqlDataAdapter(sql + " ORDER BY Id", this.connectionString).Fill(dataSet);
            return dataSet;
        }

        public QuasaLia.WAModel.Common.Company GetModel(int id)
        {
            MySqlDataAdapter adapter = new MySqlDataAdapter("SELECT Status, Recommended FROM Company WHERE Id = @Id", this.connectionString);
            adapter.SelectCommand.Parameters.AddWithValue("@Id", id);
            DataTable table = new DataTable();
            adapter.Fill(table);
            // Only Status and Recommended are queried, and Id is taken from the argument. If no
            // row matches, Rows[0] throws.
            return new QuasaLia.WAModel.Common.Company { Id = id, Status = (string)table.Rows[0]["Status"], Recommended = (bool)table.Rows[0]["Recommended"] };
        }

        public void Update(QuasaLia.WAModel.Common.Company model)
        {
            using (MySqlConnection connection = new MySqlConnection(this.connectionString))
            {
                MySqlCommand command = new MySqlCommand("UPDATE Company SET Status = @Status, Recommended = @Recommended WHERE Id = @Id", connection);
                command.Parameters.AddWithValue("@Status", model.Status);
                command.Parameters.AddWithValue("@Recommended", model.Recommended);
                command.Parameters.AddWithValue("@Id", model.Id);
                connection.Open();
                // An Id with no row updates nothing and raises no error.
                command.ExecuteNonQuery();
            }
        }
    }
}

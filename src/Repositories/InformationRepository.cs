/*
 * Stores and reads the site-wide information record in the system_information table, mapping it to
 * InformationEntity. The code treats the table as holding a single record: Update has no WHERE
 * clause, and GetEntity reads only the first row returned. All values are bound as typed MySQL
 * parameters, with isOpen sent as a bit.
 */
using System.Text;
using System.Data;

using MySql.Data.MySqlClient;

using Ralrotix.System.Entities;
using Ralrotix.Utility;
using Ralrotix.Utility.Text;

namespace Ralrotix.System.Repositories
{
    /// <summary>
    /// 信息数据层
    /// </summary>
	internal sealed class InformationRepository
	{
        /// <summary>
        /// Inserts one information row and returns the affected-row count from ExecuteNonQuery, not
        /// a generated id.
        /// </summary>
        internal int Insert(InformationEntity entity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO system_information(");
            strSql.Append("Title,Keywords,Description,CopyRight,CompanyAddress,isOpen");
            strSql.Append(") VALUES (");
            strSql.Append("?Title,?Keywords,?Description,?CopyRight,?CompanyAddress,?isOpen");
            strSql.Append(");");
            MySqlParameter[] parameters = {
                    new MySqlParameter("?Title", MySqlDbType.VarChar,255),
                    new MySqlParameter("?Keywords", MySqlDbType.VarChar,255),
                    new MySqlParameter("?Description", MySqlDbType.Text),
                    new MySqlParameter("?CopyRight", MySqlDbType.Text),
                    new MySqlParameter("?CompanyAddress", MySqlDbType.Text),
                    new MySqlParameter("?isOpen", MySqlDbType.Bit)                     };
            // Values are assigned by array index, so they must match the order of the parameters
            // declared above.
            parameters[0].Value = entity.Title;
            parameters[1].Value = entity.Keywords;
            parameters[2].Value = entity.Description;
            parameters[3].Value = entity.CopyRight;
            parameters[4].Value = entity.CompanyAddress;
            parameters[5].Value = entity.isOpen;
            return MySQLPlus.ExecuteNonQuery(strSql, parameters);
        }


        /// <summary>
        /// With no WHERE clause, this UPDATE writes the entity's values into every row of
        /// system_information; it returns true when at least one row was affected.
        /// </summary>
        internal bool Update(InformationEntity entity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" UPDATE system_information SET ");
            strSql.Append(" Title = ?Title,");
            strSql.Append(" Keywords = ?Keywords,");
            strSql.Append(" Description = ?Description,");
            strSql.Append(" CopyRight = ?CopyRight,");
            strSql.Append(" CompanyAddress = ?CompanyAddress,");
            strSql.Append(" isOpen = ?isOpen");
            // Same parameter names, types and order as Insert, so the two column lists must be
            // kept in step.
            MySqlParameter[] parameters = {
                    new MySqlParameter("?Title", MySqlDbType.VarChar,255),
                    new MySqlParameter("?Keywords", MySqlDbType.VarChar,255),
                    new MySqlParameter("?Description", MySqlDbType.Text),
                    new MySqlParameter("?CopyRight", MySqlDbType.Text),
                    new MySqlParameter("?CompanyAddress", MySqlDbType.Text),
                    new MySqlParameter("?isOpen", MySqlDbType.Bit)                     };
            parameters[0].Value = entity.Title;
            parameters[1].Value = entity.Keywords;
            parameters[2].Value = entity.Description;
            parameters[3].Value = entity.CopyRight;
            parameters[4].Value = entity.CompanyAddress;
            parameters[5].Value = entity.isOpen;
            return MySQLPlus.ExecuteNonQuery(strSql, parameters) > 0;
        }

        /// <summary>
        /// Returns the first row that the unordered SELECT yields, or null when the table is empty,
        /// so callers such as InformationCache can receive null.
        /// </summary>
        internal InformationEntity GetEntity()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT Title,Keywords,Description,CopyRight,CompanyAddress,isOpen");
            strSql.Append(" FROM system_information");
            InformationEntity entity = null;
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql))
            {
                if (reader.Read())
                {

                    // NULL text columns become empty strings and a NULL isOpen reads as false; the
                    // && stops before GetBoolean when the column is NULL.
                    entity = new InformationEntity()
                     {
                         Title = reader.IsDBNull(0) ? string.Empty : reader.GetString(0),
                         Keywords = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                         Description = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                         CopyRight = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                         CompanyAddress = reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                         isOpen = !reader.IsDBNull(5) && reader.GetBoolean(5),
                     };
                }
            }
            return entity;
        }
	}
}

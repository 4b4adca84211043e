/*
 * Reads and writes rows of the contact_contact MySQL table through the MySQLPlus helper and maps
 * each row to a ContactEntity. Insert and Update bind every value as a typed parameter. Delete
 * formats its integer ids straight into the SQL. The list and count queries append WHERE and ORDER
 * BY text from the caller verbatim, so that text must be checked beforehand, as ContactService
 * does with SecUtility.CheckParameter. Every reader selects the same five columns in the same
 * order and reads them by ordinal, turning NULLs into 0, an empty string or the current time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using MySql.Data.MySqlClient;

using Ralrotix.System.Entities;
using Ralrotix.Utility;
using Ralrotix.Utility.Text;

namespace Ralrotix.System.Repositories
{
    /// <summary>
    /// 联系数据层
    /// </summary>
	internal sealed class ContactRepository
	{
        /// <summary>
        /// Inserts one contact and returns the result of the trailing SELECT LAST_INSERT_ID() in
        /// the same batch, parsed as an int, or 0 when the scalar is null; ContactID is written as
        /// the entity supplies it rather than being left out of the column list.
        /// </summary>
        internal int Insert(ContactEntity entity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" INSERT INTO contact_contact(");
            strSql.Append(" ContactID,RealName,Email,Content,CreatedTime");
            strSql.Append(" ) SELECT");
            strSql.Append(" ?ContactID,?RealName,?Email,?Content,?CreatedTime;");
            strSql.Append(" SELECT LAST_INSERT_ID();");
            MySqlParameter[] parameters = {
					new MySqlParameter("?ContactID", MySqlDbType.Int32),
					new MySqlParameter("?RealName", MySqlDbType.VarChar,255),
					new MySqlParameter("?Email", MySqlDbType.VarChar,255),
					new MySqlParameter("?Content", MySqlDbType.Text),
					new MySqlParameter("?CreatedTime", MySqlDbType.DateTime) };
            // Values are assigned by array index, so they must stay in the order the parameters
            // are declared above.
            parameters[0].Value = entity.ContactID;
            parameters[1].Value = entity.RealName;
            parameters[2].Value = entity.Email;
            parameters[3].Value = entity.Content;
            parameters[4].Value = entity.CreatedTime;
            // The INSERT yields no rows, so the scalar read here comes from the SELECT
            // LAST_INSERT_ID() that follows it.
            object obj = MySQLPlus.ExecuteScalar(strSql, parameters);
            if (obj != null)
            {
                return int.Parse(obj.ToString());
            }
            return 0;
        }


        /// <summary>
        /// Deletes every contact whose id is in the list and returns true when at least one row was
        /// removed; the ids are ints, so they enter the SQL as plain digits rather than as
        /// parameters.
        /// </summary>
        internal bool Delete(params int[] ContactIDs)
        {
            // Builds the IN list: for ids {4, 7} the loop produces "(4,7," and the trim below
            // drops the last comma, leaving "(4,7)".
            StringBuilder strIDs = new StringBuilder("(");
            foreach (int id in ContactIDs)
            {
                strIDs.AppendFormat("{0},", id);
            }
            // Trims only when something followed the opening parenthesis, so the parenthesis
            // itself is never removed.
            if (strIDs.Length > 1)
            {
                strIDs.Length -= 1;
            }
            strIDs.Append(")");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" DELETE FROM contact_contact");
            strSql.AppendFormat(" WHERE ContactID IN {0}", strIDs);
            return MySQLPlus.ExecuteNonQuery(strSql) > 0;

        }


        /// <summary>
        /// Overwrites RealName, Email, Content and CreatedTime on the row whose ContactID matches
        /// the entity; ContactID is only the key and is never changed. Returns true only when the
        /// affected-row count is above 0.
        /// </summary>
        internal bool Update(ContactEntity entity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" UPDATE contact_contact SET ");
            strSql.Append(" RealName = ?RealName,");
            strSql.Append(" Email = ?Email,");
            strSql.Append(" Content = ?Content,");
            strSql.Append(" CreatedTime = ?CreatedTime ");
            strSql.Append(" WHERE ContactID = ?ContactID ");
            MySqlParameter[] parameters = {
					new MySqlParameter("?ContactID", MySqlDbType.Int32),
					new MySqlParameter("?RealName", MySqlDbType.VarChar,255),
					new MySqlParameter("?Email", MySqlDbType.VarChar,255),
					new MySqlParameter("?Content", MySqlDbType.Text),
					new MySqlParameter("?CreatedTime", MySqlDbType.DateTime) };
            parameters[0].Value = entity.ContactID;
            parameters[1].Value = entity.RealName;
            parameters[2].Value = entity.Email;
            parameters[3].Value = entity.Content;
            parameters[4].Value = entity.CreatedTime;
            return MySQLPlus.ExecuteNonQuery(strSql, parameters) > 0;
        }


        /// <summary>
        /// Returns the contact with the given id, or null when no row matches; NULL columns become
        /// 0 or empty strings, and a NULL CreatedTime becomes DateTime.Now, the moment of the read.
        /// </summary>
        internal ContactEntity GetEntity(int ContactID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     ContactID,RealName,Email,Content,CreatedTime");
            strSql.Append(" FROM contact_contact ");
            strSql.Append(" WHERE ContactID = ?ContactID");
            MySqlParameter[] parameters = {
					new MySqlParameter("?ContactID", MySqlDbType.Int32)
				};
            parameters[0].Value = ContactID;

            ContactEntity entity = null;
                using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql, parameters))
                {
                    if (reader.Read())
                    {

                        entity = new ContactEntity()
                        {
                            ContactID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                            RealName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                            Email = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                            Content = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                            CreatedTime = reader.IsDBNull(4) ? DateTime.Now : reader.GetDateTime(4),

                        };
                    }
                }
            return entity;
        }



        /// <summary>
        /// Counts rows, appending strWhere after WHERE as raw SQL; null or empty counts the whole
        /// table. The COUNT(*) scalar goes through ToString and int.Parse.
        /// </summary>
        internal int GetListCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT");
            strSql.Append("     Count(*)");
            strSql.Append(" FROM");
            strSql.Append("     contact_contact");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            return int.Parse(MySQLPlus.ExecuteScalar(strSql).ToString());
        }


        /// <summary>
        /// Returns every matching contact in whatever order the database yields; strWhere must not
        /// be null because Trim is called on it, and empty or whitespace-only text means no filter.
        /// </summary>
        internal IList<ContactEntity> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     ContactID,RealName,Email,Content,CreatedTime");
            strSql.Append(" FROM ");
            strSql.Append(" contact_contact ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            List<ContactEntity> list = new List<ContactEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql))
            {
                while (reader.Read())
                {

                    // Same NULL defaults as GetEntity; columns are read by ordinal, so they must
                    // match the order of the SELECT list.
                    ContactEntity entity = new ContactEntity()
                    {
                        ContactID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        RealName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Email = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        Content = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        CreatedTime = reader.IsDBNull(4) ? DateTime.Now : reader.GetDateTime(4),

                    };
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns up to Top contacts, appending WHERE and ORDER BY text verbatim when given;
        /// strWhere must not be null because of Trim, while a null or empty fieldOrder just means
        /// no ordering.
        /// </summary>
        internal IList<ContactEntity> GetList(int Top, string strWhere, string fieldOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     ContactID,RealName,Email,Content,CreatedTime");
            strSql.Append(" FROM");
            strSql.Append(" contact_contact ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(fieldOrder))
            {
                strSql.Append(" ORDER BY " + fieldOrder);
            }
            // A Top of 0 or less adds no LIMIT, so all matching rows come back; Top 10 gives LIMIT
            // 0,10, the first ten rows.
            if (Top > 0)
            {
                strSql.AppendFormat("   LIMIT 0,{0}", Top);
            }

            List<ContactEntity> list = new List<ContactEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql))
            {
                while (reader.Read())
                {

                    ContactEntity entity = new ContactEntity()
                    {
                        ContactID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        RealName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Email = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        Content = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        CreatedTime = reader.IsDBNull(4) ? DateTime.Now : reader.GetDateTime(4),

                    };
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns one page of contacts and, unlike the other list overloads, accepts a null
        /// strWhere. When fieldOrder is empty the rows are ordered newest first by CreatedTime, so
        /// a paged query always has some ordering.
        /// </summary>
        internal IList<ContactEntity> GetList(string strWhere, string fieldOrder, int PageIndex, int PageSize)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     ContactID,RealName,Email,Content,CreatedTime");
            strSql.Append(" FROM");
            strSql.Append("     contact_contact ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(fieldOrder))
            {
                strSql.Append(" ORDER BY " + fieldOrder);
            }
            else
            {
                strSql.Append(" ORDER BY CreatedTime DESC");
            }
            // PageIndex counts from 1: PageIndex 3 with PageSize 20 gives offset (3-1)*20 = 40, so
            // LIMIT 40,20 returns rows 41 to 60. If either value is 0, no LIMIT is added and every
            // matching row is returned.
            if (PageIndex != 0 && PageSize != 0)
            {
                strSql.AppendFormat("   LIMIT {0},{1}", (PageIndex - 1) * PageSize, PageSize);
            }

            List<ContactEntity> list = new List<ContactEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql))
            {
                while (reader.Read())
                {

                    ContactEntity entity = new ContactEntity()
                    {
                        ContactID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        RealName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Email = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        Content = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        CreatedTime = reader.IsDBNull(4) ? DateTime.Now : reader.GetDateTime(4),

                    };
                    list.Add(entity);
                }
            }
            return list;
        }
	}
}

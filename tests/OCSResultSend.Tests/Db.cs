/*
 * Seeds and reads test rows directly, opening a fresh connection per call and closing it before
 * returning.
 */
using System;
using MySqlConnector;

namespace OCSResultSend.Tests
{
    // 테스트가 자기 행을 넣고 읽는 stand-in 서버 (127.0.0.1:3306)
    static class Db
    {
        public const string Server = "127.0.0.1";
        /// <summary>
        /// Computed once, when the class is first used, so a run that crosses midnight compares
        /// against the earlier day.
        /// </summary>
        public static readonly string Today = DateTime.Now.ToString("yyyyMMdd");

        public static string Key()
        {
            // Format N gives 32 hex digits without dashes; the first 12 make a per-test key, so
            // rows from other tests or runs are unlikely to match.
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        static MySqlConnection Open(string database)
        {
            MySqlConnection cn = new MySqlConnection("Server=" + Server + ";User ID=ocs;Password=ocs;Database=" + database);
            cn.Open();
            return cn;
        }

        public static int Execute(string database, string sql)
        {
            using (MySqlConnection cn = Open(database))
            {
                return new MySqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        // 한 행의 열들을 '|'로 이어 돌려준다 (NULL은 빈 문자열)
        public static string Row(string database, string sql)
        {
            using (MySqlConnection cn = Open(database))
            {
                using (MySqlDataReader reader = new MySqlCommand(sql, cn).ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        // No matching row gives null, not an empty string, so a missing row can be
                        // told apart from a row of NULL columns.
                        return null;
                    }
                    string[] values = new string[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = Convert.ToString(reader.GetValue(i));
                    }
                    return string.Join("|", values);
                }
            }
        }
    }
}

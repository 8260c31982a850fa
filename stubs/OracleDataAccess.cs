// 대역(stand-in): Oracle ODP.NET (Oracle.DataAccess.Client)과 그 뒤의 Oracle 서버.
// 이 기계에는 둘 다 없으므로, 문장을 MySqlConnector로 MariaDB (sql_mode=ORACLE)에 넘긴다.
// src/modAdo.cs가 부르는 멤버만 있다.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        Varchar2
    }

    public class OracleParameter
    {
        public string ParameterName;
        public object Value { get; set; }

        public OracleParameter(string name, OracleDbType type)
        {
            ParameterName = name;
        }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
    }

    public class OracleConnection
    {
        public string ConnectionString { get; set; }
        internal MySqlConnection mCn;

        public void Open()
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = Find("HOST");
            builder.Port = uint.Parse(Find("PORT"));
            builder.Database = Find("SERVICE_NAME");
            builder.UserID = Find("User ID");
            builder.Password = Find("Password");
            mCn = new MySqlConnection(builder.ConnectionString);
            mCn.Open();
            new MySqlCommand("SET SESSION sql_mode = 'ORACLE'", mCn).ExecuteNonQuery();
        }

        public void Close()
        {
            // Close before Open throws in this stub, unlike OracleConnection.
            mCn.Close();
        }

        // 접속 기술자(connect descriptor)와 연결 문자열에서 key = value 의 값
        string Find(string key)
        {
            return Regex.Match(ConnectionString, @"\b" + key + @"\s*=\s*([^;()]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
        }
    }

    public class OracleCommand : IDisposable
    {
        public OracleConnection Connection { get; set; }
        public CommandType CommandType { get; set; }
        public string CommandText { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        // :name 자리표시자를 MySqlConnector의 @name 으로 묶어 보낸다
        public int ExecuteNonQuery()
        {
            using (MySqlCommand cmd = new MySqlCommand(Regex.Replace(CommandText, @":(\w+)", "@$1"), Connection.mCn))
            {
                // Parameters bind by name in this stub, while ODP.NET binds by position unless
                // BindByName is set.
                foreach (OracleParameter p in Parameters)
                {
                    cmd.Parameters.AddWithValue("@" + p.ParameterName, p.Value);
                }
                return cmd.ExecuteNonQuery();
            }
        }

        // 코드가 static 명령 하나를 계속 쓰므로, Dispose 뒤에도 쓸 수 있다
        public void Dispose()
        {
        }
    }
}

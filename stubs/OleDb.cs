// 대역(stand-in): SQLOLEDB 공급자 (System.Data.OleDb)와 그 뒤의 SQL Server.
// Mono의 System.Data.OleDb는 구현되어 있지 않으므로, 이 파일이 그 자리에서 문장을
// MySqlConnector로 MariaDB에 넘긴다. src/modAdo.cs가 부르는 멤버만 있다.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        VarChar,
        Integer
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        /// <summary>
        /// The type and size are dropped here, unlike System.Data.OleDb, where the constructor sets
        /// OleDbType and Size on the parameter.
        /// </summary>
        public OleDbParameter(string name, OleDbType type)
        {
            ParameterName = name;
        }

        public OleDbParameter(string name, OleDbType type, int size) : this(name, type)
        {
        }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter this[string name]
        {
            // An unknown name gives null in this stub, unlike System.Data.OleDb, whose name
            // indexer throws IndexOutOfRangeException.
            get { return Find(p => p.ParameterName == name); }
        }
    }

    public class OleDbConnection
    {
        public string ConnectionString { get; set; }
        internal MySqlConnection mCn;

        public ConnectionState State
        {
            get { return mCn == null ? ConnectionState.Closed : mCn.State; }
        }

        public void Open()
        {
            DbConnectionStringBuilder settings = new DbConnectionStringBuilder();
            settings.ConnectionString = ConnectionString;
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = (string)settings["Data Source"];
            builder.UserID = (string)settings["User ID"];
            builder.Password = (string)settings["Password"];
            builder.Database = (string)settings["Initial Catalog"];
            mCn = new MySqlConnection(builder.ConnectionString);
            mCn.Open();
        }

        public void Close()
        {
            // Before Open this throws NullReferenceException, unlike OleDbConnection.Close, which
            // does nothing on a connection that was never opened.
            mCn.Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(mCn.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal MySqlTransaction mTrans;

        internal OleDbTransaction(MySqlTransaction trans)
        {
            mTrans = trans;
        }

        public void Commit()
        {
            mTrans.Commit();
        }

        public void Rollback()
        {
            mTrans.Rollback();
        }
    }

    public class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public CommandType CommandType { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (MySqlCommand cmd = new MySqlCommand(ToMariaDb(CommandText), Connection.mCn))
            {
                cmd.CommandType = CommandType;
                cmd.Transaction = Transaction == null ? null : Transaction.mTrans;
                foreach (OleDbParameter p in Parameters)
                {
                    // Text: ? 자리에 차례로, 저장 프로시저: 이름으로
                    MySqlParameter param = new MySqlParameter();
                    if (CommandType == CommandType.StoredProcedure)
                    {
                        param.ParameterName = p.ParameterName;
                    }
                    param.Value = p.Value;
                    param.Direction = p.Direction;
                    cmd.Parameters.Add(param);
                }
                int rows = cmd.ExecuteNonQuery();
                for (int i = 0; i < Parameters.Count; i++)
                {
                    if (Parameters[i].Direction != ParameterDirection.Input)
                    {
                        Parameters[i].Value = cmd.Parameters[i].Value;
                    }
                }
                return rows;
            }
        }

        // MariaDB에 없는 T-SQL만 바꾼다: dbo. 소유자, convert(varchar,getdate(),112/120)
        static string ToMariaDb(string query)
        {
            query = Regex.Replace(query, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            query = Regex.Replace(query, @"convert\(varchar,getdate\(\),112\)", "DATE_FORMAT(NOW(),'%Y%m%d')", RegexOptions.IgnoreCase);
            return Regex.Replace(query, @"convert\(varchar,getdate\(\),120\)", "DATE_FORMAT(NOW(),'%Y-%m-%d %H:%i:%s')", RegexOptions.IgnoreCase);
        }

        // 코드가 static 명령 하나를 계속 쓰므로, Dispose 뒤에도 쓸 수 있다
        public void Dispose()
        {
        }
    }
}

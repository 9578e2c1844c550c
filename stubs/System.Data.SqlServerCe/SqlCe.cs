// Stand-in for SQL Server Compact (System.Data.SqlServerCe), whose engine runs only on Windows.
// It holds only the members that videoteka calls and hands every call on to SQLite through
// Mono.Data.Sqlite. The Windows path in a connection string is cut to its file name, and that
// file is opened in the working directory.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SqliteConnection Sqlite;

        public SqlCeConnection(string connectionString)
        {
            string file = connectionString.Substring(connectionString.IndexOf('=') + 1);
            Sqlite = new SqliteConnection("Data Source=" + file.Substring(file.LastIndexOf('\\') + 1));
        }

        public void Open() { Sqlite.Open(); }

        public void Close() { Sqlite.Close(); }
    }

    public class SqlCeCommand
    {
        internal readonly SqliteCommand Sqlite;

        public SqlCeCommand(string commandText) { Sqlite = new SqliteCommand(commandText); }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Sqlite = new SqliteCommand(commandText, connection.Sqlite);
        }

        public SqlCeParameterCollection Parameters { get { return new SqlCeParameterCollection(Sqlite.Parameters); } }

        public int ExecuteNonQuery() { return Sqlite.ExecuteNonQuery(); }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection sqlite;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters) { sqlite = parameters; }

        public void AddWithValue(string parameterName, object value) { sqlite.AddWithValue(parameterName, value); }
    }

    public class SqlCeDataAdapter
    {
        internal readonly SqliteDataAdapter Sqlite;
        private SqlCeCommand updateCommand, deleteCommand;

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { Sqlite = new SqliteDataAdapter(selectCommand.Sqlite); }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            Sqlite = new SqliteDataAdapter(selectCommandText, connection.Sqlite);
        }

        public SqlCeCommand UpdateCommand
        {
            get { return updateCommand; }
            set { updateCommand = value; Sqlite.UpdateCommand = value.Sqlite; }
        }

        public SqlCeCommand DeleteCommand
        {
            get { return deleteCommand; }
            set { deleteCommand = value; Sqlite.DeleteCommand = value.Sqlite; }
        }

        public MissingSchemaAction MissingSchemaAction
        {
            get { return Sqlite.MissingSchemaAction; }
            set { Sqlite.MissingSchemaAction = value; }
        }

        public int Fill(DataSet dataSet, string srcTable) { return Sqlite.Fill(dataSet, srcTable); }

        public int Fill(DataTable dataTable) { return Sqlite.Fill(dataTable); }

        public int Update(DataSet dataSet, string srcTable) { return Sqlite.Update(dataSet, srcTable); }
    }

    /// <summary>
    /// Gives the adapter the INSERT, UPDATE and DELETE that it derives from the adapter's select.
    /// </summary>
    public class SqlCeCommandBuilder
    {
        private readonly SqliteCommandBuilder sqlite;

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter) { sqlite = new SqliteCommandBuilder(adapter.Sqlite); }
    }
}

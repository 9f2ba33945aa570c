// Stand-in for MzDataAccess.Database of the maker's unpublished data-access library, written from
// MzCommon's calls. MySql opens a real connection through MySqlConnector; no Oracle or SQL Server
// server can be had here, so for those types Init only takes the settings and returns true.
using MySqlConnector;

namespace MzDataAccess
{
  /// <summary>
  /// A database of one type: "MySql", "Oracle" or "SqlServer".
  /// </summary>
  public class Database
  {
    string DatabaseType;

    public Database(string databaseType)
    {
      DatabaseType = databaseType;
    }

    /// <summary>
    /// For MySql, connects with the settings and returns false when the server refuses the
    /// connection; the other types take them and return true.
    /// </summary>
    public bool Init(string username, string password, string server, string schema, string sid, int port)
    {
      if (DatabaseType != "MySql")
        return true;

      MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
      builder.Server = server;
      builder.UserID = username;
      builder.Password = password;
      builder.Database = schema;

      try
      {
        using (MySqlConnection connection = new MySqlConnection(builder.ConnectionString))
          connection.Open();
      }
      catch (MySqlException)
      {
        return false;
      }
      return true;
    }
  }
}

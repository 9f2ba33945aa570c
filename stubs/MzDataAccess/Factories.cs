// Stand-in for the MzDataAccessFactory namespace of the maker's unpublished data-access library,
// written from MzCommon's calls.
using MzDataAccess;

namespace MzDataAccessFactory
{
  public static class DatabaseFactory
  {
    /// <summary>
    /// A Database for "MySql", "Oracle" or "SqlServer"; null for any other type name.
    /// </summary>
    public static Database GetDatabaseObject(string databaseType)
    {
      switch (databaseType)
      {
        case "MySql":
        case "Oracle":
        case "SqlServer":
          return new Database(databaseType);
        default:
          return null;
      }
    }
  }

  public static class DataFactory<T> where T : class, new()
  {
    public static Data<T> GetDataObject(Database database)
    {
      return new Data<T>(database);
    }
  }
}

// Stand-in for MzDataAccess.Data<T> of the maker's unpublished data-access library, written from
// MzCommon's calls: a data-access object for T that holds its database.
namespace MzDataAccess
{
  public class Data<T> where T : class, new()
  {
    public Database Database { get; private set; }

    public Data(Database database)
    {
      Database = database;
    }
  }
}

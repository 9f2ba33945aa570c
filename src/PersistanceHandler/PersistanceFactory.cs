/*
 * Builds a data-access object for type T on the database kind named by the DatabaseType parameter,
 * returning null when the factory yields no database.
 */
using MzDataAccess;
using MzDataAccessFactory;

namespace MzCommon.PersistanceHandler
{
  public static class PersistanceFactory<T> where T : class, new()
  {
    public static Data<T> GetPersistanceObject()
    {
      Database database = DatabaseFactory.GetDatabaseObject(ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabaseType"));

      if (database != null)
        return DataFactory<T>.GetDataObject(database);
      else
        return null;
    }
  }
}

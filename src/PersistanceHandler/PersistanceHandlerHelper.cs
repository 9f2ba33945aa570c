/*
 * Checks that configuration is loaded, creates a database object for the configured DatabaseType
 * and initializes it with that type's connection parameters, turning each failure into an
 * MzException. It has to run after ApplicationContextHelper.Initializer, because it reads
 * everything from the configuration that call loads.
 */
using System;

using MzCommon.ExceptionHandler;
using MzDataAccess;
using MzDataAccessFactory;

namespace MzCommon.PersistanceHandler
{
  public static class PersistanceHandlerHelper
  {
    public static void Initializer()
    {
      // IsConfigured is true only after a LoadConfigurationFromFile call has finished parsing
      // without throwing.
      if (ApplicationContext.ApplicationContext.Instance.ConfigContext.IsConfigured() == false)
        throw (new MzException("Configuration file not loaded."));

      string databaseType = ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabaseType");
      string databaseServer = ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabaseServer");
      string databaseUsername = ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabaseUsername");
      string databasePassword = ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabasePassword");
      string databaseSchema = ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabaseSchema");
      // Only Oracle uses the port: Convert.ToInt32 returns 0 for a null (absent) DatabasePort and
      // throws FormatException for non-numeric text.
      int databasePort = databaseType == "Oracle" ? Convert.ToInt32(ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabasePort")) : 0;
      string databaseSid = ApplicationContext.ApplicationContext.Instance.ConfigContext.GetParameter("DatabaseSid");

      Database db = null;

      // The port expression above already handles a null type, since null never equals "Oracle";
      // this check reports the missing parameter.
      if (databaseType == null)
        throw (new MzException("Can´t find DatabaseType parameter. Please check configuration file."));

      // Type names match exactly and case-sensitively; "mysql" or any other spelling goes to the
      // default case and throws.
      switch (databaseType)
      {
        case "MySql":
          db = DatabaseFactory.GetDatabaseObject(databaseType);
          break;
        case "Oracle":
          db = DatabaseFactory.GetDatabaseObject(databaseType);
          break;
        case "SqlServer":
          db = DatabaseFactory.GetDatabaseObject(databaseType);
          break;
        default:
          throw (new MzException("Database type not supported: " + databaseType));
      };

      // The arguments differ by type: MySql and SqlServer get the schema with an empty SID and
      // port 0, while Oracle gets an empty schema plus the SID and port.
      switch (databaseType)
      {
        case "MySql":
          // If Init returns false, it becomes an MzException whose message lists the user, server
          // and schema but not the password.
          if (db.Init(databaseUsername, databasePassword, databaseServer, databaseSchema, "", 0) == false)
            throw (new MzException("Error initializing database (MySql): Username=" + databaseUsername + " Server=" + databaseServer + " Schema=" + databaseSchema));
          break;
        case "Oracle":
          if (db.Init(databaseUsername, databasePassword, databaseServer, "", databaseSid, databasePort) == false)
            throw (new MzException("Error initializing database (Oracle): Username=" + databaseUsername + " Server=" + databaseServer + " Sid=" + databaseSid + " Port=" + databasePort));
          break;
        case "SqlServer":
          if (db.Init(databaseUsername, databasePassword, databaseServer, databaseSchema, "", 0) == false)
            throw (new MzException("Error initializing database (SqlServer): Username=" + databaseUsername + " Server=" + databaseServer + " Schema=" + databaseSchema));
          break;
        default:
          throw (new MzException("Failure connecting to database."));
      };
    }
  }
}

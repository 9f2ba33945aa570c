/*
 * Starts persistence from configurations written for each database type and checks the MzException
 * messages on failure. MySql needs a reachable server that accepts the configured user; Oracle and
 * SqlServer need no server.
 */
using System.IO;

using MzCommon.ApplicationContext;
using MzCommon.ExceptionHandler;
using MzCommon.LogHandler;
using MzCommon.PersistanceHandler;
using Xunit;

namespace MzCommon.Tests
{
  /// <summary>
  /// MySql runs against the MariaDB server, database, user and password that .ci/run prepares.
  /// </summary>
  public class PersistanceTests
  {
    static void Start(string type, string password = "mzcommon")
    {
      // Only the type and the password change between calls; all other database parameters stay
      // fixed.
      TestFiles.Start("LanguageCode=en-us", "DatabaseType=" + type, "DatabaseServer=localhost", "DatabaseUsername=mzcommon", "DatabasePassword=" + password, "DatabaseSchema=mzcommon", "DatabaseSid=ORCL", "DatabasePort=1521");
    }

    [Fact]
    public void InitializerConnectsToTheConfiguredDatabase()
    {
      Start("MySql");
      // Each call passes by not throwing.
      PersistanceHandlerHelper.Initializer();

      Start("Oracle");
      PersistanceHandlerHelper.Initializer();

      Start("SqlServer");
      PersistanceHandlerHelper.Initializer();
    }

    [Fact]
    public void InitializerThrowsMzExceptionWhenTheDatabaseCannotStart()
    {
      Start("MySql", "wrong");
      // A refused MySql connection gives a message naming the user, server and schema, but not the
      // password.
      Assert.Equal("Error initializing database (MySql): Username=mzcommon Server=localhost Schema=mzcommon", Assert.Throws<MzException>(() => PersistanceHandlerHelper.Initializer()).Message);

      Start("Access");
      // A type no database exists for is reported by name.
      Assert.Equal("Database type not supported: Access", Assert.Throws<MzException>(() => PersistanceHandlerHelper.Initializer()).Message);

      TestFiles.Start("LanguageCode=en-us");
      // A configuration without DatabaseType has its own message.
      Assert.Equal("Can´t find DatabaseType parameter. Please check configuration file.", Assert.Throws<MzException>(() => PersistanceHandlerHelper.Initializer()).Message);

      // A failed context initializer leaves no configuration, which the persistence initializer
      // reports before looking at parameters.
      Assert.ThrowsAny<IOException>(() => ApplicationContextHelper.Initializer("Missing", TestFiles.Path, 1, 0, 0));
      Assert.Equal("Configuration file not loaded.", Assert.Throws<MzException>(() => PersistanceHandlerHelper.Initializer()).Message);
    }

    [Fact]
    public void FactoryGivesADataObjectForKnownTypesOnly()
    {
      Start("MySql");
      Assert.NotNull(PersistanceFactory<Log>.GetPersistanceObject());

      Start("Access");
      // An unsupported type gives null instead of throwing.
      Assert.Null(PersistanceFactory<Log>.GetPersistanceObject());
    }
  }
}

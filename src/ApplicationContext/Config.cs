using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System;

using MzCommon.ExceptionHandler;

namespace MzCommon.ApplicationContext
{
  /// <summary>
  /// Configuration load in file.
  /// </summary>
  public class Config
  {
    /// <summary>
    /// File path rules for the config: "&lt;path&gt;\&lt;name&gt;.resources\&lt;name&gt;.Config".
    /// </summary>
    const string RESOURCE_FILES_SUBPATH = "resources\\";
    bool ConfigurationLoaded;

    /// <summary>
    /// Converts to string.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      string outstring = "";

      foreach (KeyValuePair<string, string> record in Parameters)
        outstring += record.Key + ": " + record.Value + "\n";

      return outstring;
    }

    /// <summary>
    /// Loads the configuration from file.
    /// </summary>
    /// <param name="applicationName">Name of the application.</param>
    /// <param name="applicationPath">The application path.</param>
    /// <exception cref="System.IO.FileNotFoundException">Configuration file not found.</exception>
    public void LoadConfigurationFromFile(string applicationName, string applicationPath)
    {
      Parameters.Clear();
      ConfigurationLoaded = false;

      string configFile = @"" + applicationPath + "\\" + applicationName + ".resources\\" + applicationName + ".Config";

      XDocument configDocument = XDocument.Load(configFile);

      // Only parameter elements directly under a root element named exactly like the application
      // are read.
      var applications =
        from tag in configDocument.Elements(applicationName)
        select tag;

      var parameters =
        from parameter in applications.Elements("parameter")
        select parameter;

      foreach (var parameter in parameters)
      {
        // A parameter without a name attribute throws NullReferenceException; a duplicate name
        // throws ArgumentException, leaving ConfigurationLoaded false.
        Parameters.Add(parameter.Attribute("name").Value, parameter.Value);
      }

      ConfigurationLoaded = true;
    }

    /// <summary>
    /// Gets a parameter from configuration
    /// Return null if this parameter not found.
    /// </summary>
    /// <param name="parameterName">Name of the parameter.</param>
    /// <returns></returns>
    public string GetParameter(string parameterName)
    {
      string value;
      Parameters.TryGetValue(parameterName, out value);
      return value;
    }

    /// <summary>
    /// Gets the parameter list.
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string> GetParameterList()
    {
      return Parameters;
    }

    /// <summary>
    /// Determines whether this instance is configured.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if this instance is configured; otherwise, <c>false</c>.
    /// </returns>
    public bool IsConfigured()
    {
      return ConfigurationLoaded;
    }

    private Dictionary<string, string> Parameters = new Dictionary<string, string>();
  }
}

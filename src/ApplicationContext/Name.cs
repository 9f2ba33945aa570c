/*
 * Stores the application name and base path that Initializer records and that resource file paths
 * are built from.
 */
namespace MzCommon.ApplicationContext
{
  public class Name
  {
    string ApplicationName = string.Empty;
    string ApplicationPath = string.Empty;

    public override string ToString()
    {
      // E.g. path "apps" and name "Mz" give "apps\Mz".
      return ApplicationPath + "\\" + ApplicationName;
    }

    public void SetNameAndPath(string name, string path)
    {
      ApplicationName = name;
      ApplicationPath = path;
    }

    public string GetName()
    {
      return ApplicationName;
    }

    public string GetPath()
    {
      return ApplicationPath;
    }
  }
}

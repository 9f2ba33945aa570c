/*
 * Holds the current user name, empty until Initializer sets it to the application name or
 * SetApplicationUser replaces it.
 */
namespace MzCommon.ApplicationContext
{
  public class User
  {
    string ApplicationUser = string.Empty;

    public override string ToString()
    {
      return ApplicationUser;
    }

    public void SetUser(string name)
    {
      ApplicationUser = name;
    }

    public string GetUser()
    {
      return ApplicationUser;
    }
  }
}

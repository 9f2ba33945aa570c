/*
 * Stores the licensee name and EIN as plain strings, both empty until set, with no validation of
 * either.
 */
namespace MzCommon.ApplicationContext
{
  public class LicensedEnterprise
  {
    string EnterpriseName = string.Empty;
    string EnterpriseEIN = string.Empty;

    public override string ToString()
    {
      // Gives "EIN:Name", so with nothing set the result is just ":".
      return EnterpriseEIN + ":" + EnterpriseName;
    }

    public void SetName(string name)
    {
      EnterpriseName = name;
    }

    public void SetEIN(string ein)
    {
      EnterpriseEIN = ein;
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <returns></returns>
    public string GetName()
    {
      return EnterpriseName;
    }

    /// <summary>
    /// Gets the ein.
    /// </summary>
    /// <returns></returns>
    public string GetEIN()
    {
      return EnterpriseEIN;
    }
  }
}

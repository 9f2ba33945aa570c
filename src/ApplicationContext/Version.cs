/*
 * Stores the major, minor and build numbers passed to Initializer and formats them as dotted text,
 * e.g. 2, 1, 37 give "2.1.37"; all three are 0 until set.
 */
using System;

namespace MzCommon.ApplicationContext
{
  public class Version
  {
    int MajorVersion, MinorVersion, BuildVersion;

    public override string ToString()
    {
      return MajorVersion + "." + MinorVersion + "." + BuildVersion;
    }

    public void SetVersion(int majorVersion, int minorVersion, int buildVersion)
    {
      MajorVersion = majorVersion;
      MinorVersion = minorVersion;
      BuildVersion = buildVersion;
    }

    public int GetMajorVersion()
    {
      return MajorVersion;
    }

    public int GetMinorVersion()
    {
      return MinorVersion;
    }

    public int GetBuildVersion()
    {
      return BuildVersion;
    }
  }
}

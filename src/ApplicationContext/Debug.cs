/*
 * Holds a debug on/off flag, false until set; Initializer sets it from the Debug configuration
 * parameter.
 */
namespace MzCommon.ApplicationContext
{
  public class Debug
  {
    private bool DebugMode;

    public override string ToString() { return DebugMode.ToString(); }

    public void DebugOn()
    {
      DebugMode = true;
    }

    public void DebugOff()
    {
      DebugMode = false;
    }

    public bool IsDebugOn()
    {
      return DebugMode;
    }
  }
}

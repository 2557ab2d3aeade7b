/*
 * Reports through a native library call whether DirectX is installed.
 */
using System.Runtime.InteropServices;


namespace NORBEVIA.UIProcess.Base.RenderLib
{
  public class Check
  {
    [DllImport("GREServer.dll")]
    private static extern bool DirectXInstalled();
    public static bool DirectXCheck()
    {
      return DirectXInstalled();
    }
  }
}

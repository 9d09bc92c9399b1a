// Stand-in for the .NET Framework's Visual Basic runtime (Microsoft.VisualBasic.dll), which Debian's Mono
// lacks: only what cls_Connector calls. The window style means nothing here and is not used.
using System.Diagnostics;

namespace Microsoft.VisualBasic
{
    public enum AppWinStyle
    {
        MinimizedFocus = 2
    }

    public sealed class Interaction
    {
        // Starts the program named first in PathName with the rest of PathName as its arguments.
        public static int Shell(string PathName, AppWinStyle Style, bool Wait, int Timeout)
        {
            int i = (PathName + " ").IndexOf(' ');
            Process p = Process.Start(new ProcessStartInfo(PathName.Substring(0, i), PathName.Substring(i).Trim()) { UseShellExecute = false });
            if (Wait)
            {
                p.WaitForExit(Timeout);
            }
            // This returns the id even after a waited exit; Visual Basic's Shell then returns
            // zero.
            return p.Id;
        }
    }
}

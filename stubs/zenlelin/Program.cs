// Stand-in for the zenlelin Screensaver (a WebView2 screensaver, another program not in this
// repository): it only tells that it is the stand-in and what it was started with
// (/c asks for its settings, /s runs it). A real build packs the screensaver's own files instead.
using System;
using System.Windows.Forms;

namespace Zenlelin
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            MessageBox.Show("zenlelin Screensaver stand-in, started with: " + string.Join(" ", args), "zenlelin Screensaver");
        }
    }
}

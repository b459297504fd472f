using System.Runtime.InteropServices;
using System.Windows.Forms;
using sysOpenSet.Models.Other;
using Xunit;

namespace sysOpenSet.Tests
{
    /// <summary>
    /// Runs against the stand-in in stubs/ (libuser32.so on LD_LIBRARY_PATH).
    /// </summary>
    public class DisableSpecialKeysTests
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        [DllImport("user32.dll")]
        private static extern int SendKey(int message, int vkCode, int flags);

        [Fact]
        public void SwallowsSpecialKeysOpensExplorerSetFormAndUnhooks()
        {
            DisableSpecialKeys keys = new DisableSpecialKeys();
            // A nonzero result means the hook swallowed the key; 0 means it passed it on.
            Assert.NotEqual(0, SendKey(WM_SYSKEYDOWN, (int)Keys.Tab, 0x20));
            Assert.NotEqual(0, SendKey(WM_KEYDOWN, (int)Keys.Escape, 0));
            Assert.NotEqual(0, SendKey(WM_KEYDOWN, (int)Keys.LWin, 0x01));
            Assert.Equal(0, SendKey(WM_KEYDOWN, (int)Keys.A, 0));

            Form shown = null;
            // The dialog opens only after the hook returns, so a timer waits for it and closes it.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                if (Application.OpenForms.Count == 0) return;
                timer.Stop();
                shown = Application.OpenForms[Application.OpenForms.Count - 1];
                shown.Close();
            };
            timer.Start();
            Assert.Equal(0, SendKey(WM_SYSKEYDOWN, (int)Keys.F10, 0x20));
            Assert.Null(shown); // the hook returned before the dialog opened
            while (shown == null) Application.DoEvents();
            Assert.IsType<ExplorerSetForm>(shown);

            keys.OnExit();
            // After OnExit the same key passes through again.
            Assert.Equal(0, SendKey(WM_SYSKEYDOWN, (int)Keys.Tab, 0x20));
        }
    }
}

/*
 * Installs a system-wide low-level keyboard hook when constructed and removes it in OnExit, so
 * each construction should be paired with an OnExit call. Every key message passes through
 * LowLevelKeyboardProc: Alt+F10 opens an ExplorerSetForm dialog, Alt+Tab, Alt+Esc, Alt+F4, bare
 * Esc and the Windows keys are swallowed by returning a nonzero value, and everything else is
 * handed on to the next hook.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace sysOpenSet.Models.Other
{
    /// <summary>
    /// 鍵盤Hook
    /// </summary>
    public class DisableSpecialKeys
    {
        /// <summary>
        /// Hook type for the low-level keyboard hook, whose callback runs on the installing thread,
        /// so that thread needs a message loop.
        /// </summary>
        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        /// <summary>
        /// Bits of KBDLLHOOKSTRUCT.flags; the checks below compare flags for equality, so a key
        /// matches only when that is the sole bit set.
        /// </summary>
        private const int LLKHF_EXTENDED = 0x01;
        private const int LLKHF_ALTDOWN = 0x20;

        /// <summary>
        /// Static, so it holds the handle from the most recent construction, and OnExit unhooks
        /// that one.
        /// </summary>
        private static IntPtr hHook;
        /// <summary>
        /// Kept in a field so the delegate passed to native code stays reachable while the hook is
        /// installed.
        /// </summary>
        private LowLevelKeyboardProcDelegate hookProc;

        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx")]
        private static extern IntPtr SetWindowsHookEx(int idHook, LowLevelKeyboardProcDelegate lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]
        private static extern bool UnhookWindowsHookEx(IntPtr hHook);

        [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
        private static extern int CallNextHookEx(int hHook, int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam);

        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle")]
        private static extern IntPtr GetModuleHandle(IntPtr path);

        /// <summary>
        /// 鍵盤鉤子
        /// </summary>
        public DisableSpecialKeys()
        {
            // Handle of the running executable's module; thread id 0 hooks every thread on the
            // desktop.
            IntPtr hMod = GetModuleHandle(IntPtr.Zero);
            hookProc = new LowLevelKeyboardProcDelegate(LowLevelKeyboardProc);
            hHook = SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, hMod, 0);
        }

        public void OnExit()
        {
            UnhookWindowsHookEx(hHook);
        }

        /// <summary>
        /// 鍵盤事件
        /// </summary>
        private int LowLevelKeyboardProc(int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam)
        {
            bool isKeyMessage = wParam == WM_KEYDOWN || wParam == WM_KEYUP || wParam == WM_SYSKEYDOWN || wParam == WM_SYSKEYUP;

            if (nCode >= 0 && isKeyMessage)
            {
                // Alt+F10 opens the dialog and is not blocked, so the key still goes on to the
                // next hook.
                if (lParam.vkCode == (int)Keys.F10 && lParam.flags == LLKHF_ALTDOWN)
                {
                    ExplorerSetForm explorerSetForm = new ExplorerSetForm();
                    // Shown from the message loop once the hook has returned, so keyboard input does not wait on the dialog.
                    new WindowsFormsSynchronizationContext().Post(state => explorerSetForm.ShowDialog(), null);
                }
                else
                {
                    bool block = (lParam.vkCode == (int)Keys.Tab && lParam.flags == LLKHF_ALTDOWN) ||
                        (lParam.vkCode == (int)Keys.Escape && lParam.flags == LLKHF_ALTDOWN) ||
                        (lParam.vkCode == (int)Keys.F4 && lParam.flags == LLKHF_ALTDOWN) ||
                        (lParam.vkCode == (int)Keys.Escape && lParam.flags == 0) ||
                        (lParam.vkCode == (int)Keys.LWin && lParam.flags == LLKHF_EXTENDED) ||
                        (lParam.vkCode == (int)Keys.RWin && lParam.flags == LLKHF_EXTENDED);
                    if (block)
                    {
                        return 1;
                    }
                }
            }

            // Reached for every message not blocked above.
            return CallNextHookEx(0, nCode, wParam, ref lParam);
        }

        /// <summary>
        /// Laid out in the native field order; only vkCode and flags are read.
        /// </summary>
        private struct KBDLLHOOKSTRUCT
        {
            public int vkCode;
            private int scanCode;
            public int flags;
            private int time;
            private int dwExtraInfo;
        }

        private delegate int LowLevelKeyboardProcDelegate(int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam);
    }
}

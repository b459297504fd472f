/* Stand-in for Windows' keyboard hook functions (user32.dll, and GetModuleHandle of kernel32.dll),
 * so that DisableSpecialKeys runs off Windows. It is not Windows' hook system: it keeps one
 * low-level keyboard procedure, and SendKey plays a key to it as the keyboard would.
 * Built into libuser32.so and libkernel32.so (see README). */
typedef struct { int vkCode, scanCode, flags, time, dwExtraInfo; } KBDLLHOOKSTRUCT;
typedef int (*HOOKPROC)(int nCode, int wParam, KBDLLHOOKSTRUCT *lParam);

#define WH_KEYBOARD_LL 13
#define HC_ACTION 0

static HOOKPROC hookProc;

void *SetWindowsHookEx(int idHook, HOOKPROC lpfn, void *hMod, int dwThreadId)
{
    if (idHook != WH_KEYBOARD_LL || !lpfn)
        return 0;
    hookProc = lpfn;
    return (void *)&hookProc;
}

int UnhookWindowsHookEx(void *hHook)
{
    hookProc = 0;
    return 1;
}

int CallNextHookEx(int hHook, int nCode, int wParam, KBDLLHOOKSTRUCT *lParam)
{
    return 0; /* there is no next hook */
}

void *GetModuleHandle(void *path)
{
    return (void *)&hookProc;
}

/* Plays one key message (WM_KEYDOWN, WM_SYSKEYDOWN, ...) to the hook; non-zero: swallowed. */
int SendKey(int message, int vkCode, int flags)
{
    KBDLLHOOKSTRUCT key = { vkCode, 0, flags, 0, 0 };
    return hookProc ? hookProc(HC_ACTION, message, &key) : 0;
}

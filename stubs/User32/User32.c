/* Stand-in for the Win32 user32 calls that PJMC.exe imports: the message-queue calls PeekMessage,
 * DispatchMessage (FrmBRIRORENMain's closing wait and FrmPropertyFileRegistration's repaint loop), and
 * GetScrollInfo (the main window's grids read the device tree's scroll position on each mouse move).
 * Under Mono on Linux the windows run on X11 and there is no Win32 message queue: PeekMessage
 * finds no message (returns 0 and leaves the MSG untouched), DispatchMessage has nothing to send;
 * a window has no Win32 scroll bar, so GetScrollInfo fails (returns 0, leaves the SCROLLINFO untouched).
 * PJMC.exe.config (062's App.config) maps these entries of "user32" to build/libUser32.so. */
#define EXPORT __attribute__((visibility("default")))

EXPORT int PeekMessage(void *msg, int hwnd, int filterMin, int filterMax, int removeMsg)
{
    (void)msg; (void)hwnd; (void)filterMin; (void)filterMax; (void)removeMsg;
    return 0;
}

EXPORT int DispatchMessage(void *msg)
{
    (void)msg;
    return 0;
}

EXPORT int GetScrollInfo(void *hwnd, int bar, void *scrollInfo)
{
    (void)hwnd; (void)bar; (void)scrollInfo;
    return 0;
}

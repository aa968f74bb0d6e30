/* Stand-in for the Win32 user32 calls that PJMC.exe and Dorvitro.dll import: the two message-queue calls (PeekMessage,
 * DispatchMessage; FrmBRIRORENMain's closing wait and FrmPropertyFileRegistration's repaint loop) and
 * GetScrollInfo (the main form's device tree, read when the mouse moves over the device lists).
 * Under Mono on Linux the windows run on X11 and there is no Win32 message queue: PeekMessage
 * finds no message (returns 0 and leaves the MSG untouched), DispatchMessage has nothing to send.
 * There are no Win32 scroll bars either: GetScrollInfo fails (returns 0) and leaves the SCROLLINFO as
 * it is. PJMC.exe.config (062's App.config) maps these entries of "user32" to build/libUser32.so, and
 * Dorvitro.dll.config maps the message-queue calls of Dorvitro's SimpleProgressForm (050). */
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

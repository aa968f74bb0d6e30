/* Stand-in for the two Win32 user32 message-queue calls that PJMC.exe and Dorvitro.dll import (PeekMessage,
 * DispatchMessage; FrmBRIRORENMain's closing wait, FrmPropertyFileRegistration's repaint loop and
 * SimpleProgressForm.SetProgress's paint pass), and for GetScrollInfo (FrmBRIRORENMain reads the device tree's
 * scroll position when the mouse moves over the device grid).
 * Under Mono on Linux the windows run on X11 and there is no Win32 message queue: PeekMessage
 * finds no message (returns 0 and leaves the MSG untouched), DispatchMessage has nothing to send; the controls
 * are not Win32 windows either, so GetScrollInfo finds no scroll bar (returns 0, SCROLLINFO untouched).
 * PJMC.exe.config (062's App.config) and Dorvitro.dll.config map these entries of "user32" to build/libUser32.so. */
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

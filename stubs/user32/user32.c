/* Stand-in for the user32.dll calls of DriverPackageInstallAction (SetForegroundWindow) and of the
   viewer (GetAsyncKeyState). There are no Windows windows or keyboard state here: bringing a
   window to the front is a no-op that succeeds, and no key reads as held down. */
int SetForegroundWindow(void *hWnd)
{
    (void)hWnd;
    return 1;
}

short GetAsyncKeyState(int vKey)
{
    (void)vKey;
    return 0;
}

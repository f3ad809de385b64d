/* Stand-in for the one user32.dll call of DriverPackageInstallAction: SetForegroundWindow.
   There are no Windows windows here, so bringing one to the front is a no-op that succeeds. */
int SetForegroundWindow(void *hWnd)
{
    (void)hWnd;
    return 1;
}

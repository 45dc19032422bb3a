/* Stand-in for Windows' user32.dll: SetForegroundWindow succeeds for any window handle. */
int SetForegroundWindow(void *hwnd) { return hwnd != 0; }

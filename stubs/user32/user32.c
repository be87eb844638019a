/* Stands in for one entry of user32.dll, the Windows window manager API that these machines lack:
 * SetForegroundWindow, which WireScan3 calls before it asks for the sign-in that acknowledges a
 * log-path warning. Mono maps user32.dll to its libMonoSupportW, which has no such entry;
 * WireScan3.exe.config maps this entry alone to this library, so the other user32 calls stay as
 * Mono maps them. No window manager is asked here, so it answers as the call does when the window
 * was not brought to the foreground (zero). Built by WireScan's build beside WireScan3.exe. */
int SetForegroundWindow(void *hWnd)
{
	(void)hWnd;
	return 0;
}

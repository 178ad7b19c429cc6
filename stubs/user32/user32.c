/* Stand-in for the two user32 calls the gauges make to drag their borderless windows. Mono loads
   libuser32.dll.so from the program's folder; the window drag itself needs Windows and is not
   rebuilt, so both calls do nothing. */
int ReleaseCapture(void) { return 1; }

int SendMessage(void *window, int message, int wParam, int lParam) { return 0; }

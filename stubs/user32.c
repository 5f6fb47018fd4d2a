/* user32.dll の代役（Linux には無い）。本体が呼ぶ GetSystemMetrics の画面幅・高さ
   （SM_CXSCREEN = 0, SM_CYSCREEN = 1）だけを X ディスプレイから答える。
   gcc -shared -fPIC -o libuser32.so user32.c -lX11 で作り、myRoots.exe の横に置く。 */
#include <X11/Xlib.h>

int GetSystemMetrics(int nIndex)
{
	Display *d = XOpenDisplay(NULL);
	int v = 0;
	if (d == NULL) return 0;
	if (nIndex == 0) v = DisplayWidth(d, DefaultScreen(d));
	else if (nIndex == 1) v = DisplayHeight(d, DefaultScreen(d));
	XCloseDisplay(d);
	return v;
}

/* Stand-in for Windows' User32 under Mono: it holds only the one call that dwmLib makes.
 * There is no Windows window manager here to redraw, so it reports success. */

int RedrawWindow(void *hwnd, void *rcUpdate, void *hrgnUpdate, int flags)
{
    return 1;
}

/* Stand-in for Windows' user32.dll (libuser32.so, beside the exe): the calls that EXEOpener
   makes. No window of another program can be moved here, so they only answer as Windows does. */
#include <stdint.h>

intptr_t SetParent(intptr_t child, intptr_t parent)
{
    return 0;
}

int MoveWindow(intptr_t window, int x, int y, int width, int height, int repaint)
{
    return 1;
}

/* Stand-in for Windows' wininet.dll (libwininet.so, beside the exe): InternetGetConnectedState,
   which Container.CheckNet calls. Connected when a network interface other than loopback is up. */
#include <stddef.h>
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(int *description, int reserved)
{
    struct ifaddrs *list, *item;
    int connected = 0;
    *description = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (item = list; item != NULL; item = item->ifa_next)
        if ((item->ifa_flags & IFF_UP) && !(item->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(list);
    return connected;
}

/* Stand-in for wininet.dll's InternetGetConnectedState, the one call of it the programs make
 * (UpdateManager.IsConnectedToInternet, 007). Mono loads it as libwininet.dll.so. Like Windows,
 * the machine counts as connected through a LAN when a network interface other than loopback is
 * up and running. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>
#include <stdint.h>

#define INTERNET_CONNECTION_LAN 0x02
#define INTERNET_CONNECTION_OFFLINE 0x20
#define INTERNET_CONNECTION_CONFIGURED 0x40

__attribute__((visibility("default")))
int InternetGetConnectedState(uint32_t *lpdwFlags, uint32_t dwReserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;

    (void)dwReserved;
    if (getifaddrs(&list) == 0)
    {
        for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
            if ((ifa->ifa_flags & (IFF_UP | IFF_RUNNING)) == (IFF_UP | IFF_RUNNING) &&
                !(ifa->ifa_flags & IFF_LOOPBACK))
                connected = 1;
        freeifaddrs(list);
    }
    if (lpdwFlags != NULL)
        *lpdwFlags = connected ? INTERNET_CONNECTION_LAN | INTERNET_CONNECTION_CONFIGURED : INTERNET_CONNECTION_OFFLINE;
    return connected;
}

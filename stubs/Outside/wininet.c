/* Stand-in for wininet.dll's InternetGetConnectedState: connected (as a LAN) when the machine has a default or other non-loopback route. */
#include <stdio.h>
#include <string.h>

int InternetGetConnectedState(unsigned int *flags, unsigned int reserved)
{
    char line[256], ifname[64];
    int up = 0;
    FILE *f = fopen("/proc/net/route", "r");
    if (f) {
        fgets(line, sizeof line, f);
        while (!up && fgets(line, sizeof line, f))
            up = sscanf(line, "%63s", ifname) == 1 && strcmp(ifname, "lo") != 0;
        fclose(f);
    }
    if (flags) *flags = up ? 0x02 : 0; /* INTERNET_CONNECTION_LAN */
    return up;
}

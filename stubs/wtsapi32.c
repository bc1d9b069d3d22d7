/* Stand-in for wtsapi32.dll (Windows Terminal Services sessions), as PelriTo/src/Users.cs calls it.
 * This machine has one active console session, that of the current Unix user, beside the user-less
 * services session; the domain is the host name up to its first dot. Only "localhost", "." , NULL/"" or
 * this machine's host name can be opened. Built into bin/libwtsapi32.so, linked as bin/libWtsapi32.dll.so;
 * it does not read the world file. */
#include <pwd.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { int32_t SessionId; char *pWinStationName; int32_t State; } WTS_SESSION_INFOA;
enum { WTSActive = 0, WTSListen = 6, WTSUserName = 5, WTSWinStationName = 6, WTSDomainName = 7 };
static const char *stations[] = { "Services", "Console" };

static void host(char *buf, size_t n)
{
	if (gethostname(buf, n) != 0)
		buf[0] = 0;
	buf[n - 1] = 0;
	buf[strcspn(buf, ".")] = 0;
}

void *WTSOpenServer(const char *name)
{
	char h[256];
	host(h, sizeof h);
	if (name && *name && strcmp(name, ".") && strcasecmp(name, "localhost") && strcasecmp(name, h))
		return NULL;
	return strdup(name ? name : "");
}

void WTSCloseServer(void *server) { free(server); }

void WTSFreeMemory(void *p) { free(p); }

/* One block: the array, then its strings, so that one WTSFreeMemory frees it all. */
int WTSEnumerateSessions(void *server, uint32_t reserved, uint32_t version, WTS_SESSION_INFOA **out, uint32_t *count)
{
	size_t n = sizeof stations / sizeof *stations, size = n * sizeof(WTS_SESSION_INFOA), i;
	char *p;
	WTS_SESSION_INFOA *a;
	if (!server || reserved != 0 || version != 1 || !out || !count)
		return 0;
	for (i = 0; i < n; i++)
		size += strlen(stations[i]) + 1;
	a = malloc(size);
	p = (char *)(a + n);
	for (i = 0; i < n; i++) {
		a[i].SessionId = (int32_t)i;
		a[i].pWinStationName = strcpy(p, stations[i]);
		p += strlen(p) + 1;
		a[i].State = i ? WTSActive : WTSListen;
	}
	*out = a;
	*count = (uint32_t)n;
	return 1;
}

int WTSQuerySessionInformation(void *server, uint32_t session, int cls, char **buf, uint32_t *bytes)
{
	char v[256] = "";
	struct passwd *pw;
	*buf = NULL;
	*bytes = 0;
	if (!server || session >= sizeof stations / sizeof *stations)
		return 0;
	if (cls == WTSUserName) {
		if (session == 1 && (pw = getpwuid(getuid())))
			strncpy(v, pw->pw_name, sizeof v - 1);
	} else if (cls == WTSDomainName)
		host(v, sizeof v);
	else if (cls == WTSWinStationName)
		strcpy(v, stations[session]);
	else
		return 0;
	*buf = strdup(v);
	*bytes = (uint32_t)strlen(v) + 1;
	return 1;
}

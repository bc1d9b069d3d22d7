/* Stand-in for IpHlpApi.dll, the Windows IP helper API (GetIpForwardTable, GetAdaptersInfo, GetBestInterface), as
 * NormeroNetworking's IPHelperWrapper declares them; built as libIpHlpApi.so. It answers from the simulated world (world.h):
 * the one [adapter] (guid, index, ip, mac) holds its address only while the state file names a connected
 * network (else 0.0.0.0, as a disassociated wireless card); its subnet is ip/24, its gateway the subnet's .1.
 * Routes: loopback 127.0.0.0/8 on interface 1 always; while connected the default, subnet and host routes. */
#include <stdint.h>
#include <time.h>
#include <arpa/inet.h>
#include "world.h"

#define NO_ERROR 0
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_DATA 232
#define ERROR_NETWORK_UNREACHABLE 1231

typedef struct { uint32_t dest, mask, policy, nexthop, ifindex, type, proto, age, nexthopas, metric[5]; } ForwardRow;
typedef struct IpAddr { struct IpAddr *next; char ip[16], mask[16]; uint32_t context; } IpAddr;
typedef struct AdapterInfo {
	struct AdapterInfo *next;
	uint32_t combo;
	char name[260], description[132];
	uint32_t addrlen;
	uint8_t addr[8];
	uint32_t index, type, dhcp;
	IpAddr *current, ip, gateway, dhcpserver;
	uint32_t havewins;
	IpAddr wins1, wins2;
	int32_t leaseobtained, leaseexpires; /* Int32 in the caller's declaration */
} AdapterInfo;

/* The adapter's index and (network order) address, mask and gateway; 0 when the world has no adapter. */
static int adapter(uint32_t *index, uint32_t *ip, uint32_t *mask, uint32_t *gw)
{
	char v[64];
	*ip = *mask = *gw = 0;
	if (!world_get("adapter", "guid", v, sizeof v))
		return 0;
	*index = (uint32_t)world_get_int("adapter", 0, "index", 0);
	if (world_connected() >= 0 && world_get("adapter", "ip", v, sizeof v) && inet_pton(AF_INET, v, ip) == 1 && *ip) {
		*mask = htonl(0xFFFFFF00);
		*gw = (*ip & *mask) | htonl(1);
	}
	return 1;
}

static int routes(ForwardRow *r)
{
	uint32_t index, ip, mask, gw;
	int n = 0;
	memset(r, 0, 4 * sizeof *r);
	if (adapter(&index, &ip, &mask, &gw) && ip) {
		r[n] = (ForwardRow){ 0, 0, 0, gw, index, 4, 3, 0, 0, { 25 } };
		r[++n] = (ForwardRow){ ip & mask, mask, 0, ip, index, 3, 3, 0, 0, { 25 } };
		r[++n] = (ForwardRow){ ip, 0xFFFFFFFF, 0, htonl(0x7F000001), 1, 3, 3, 0, 0, { 25 } };
		n++;
	}
	r[n++] = (ForwardRow){ htonl(0x7F000000), htonl(0xFF000000), 0, htonl(0x7F000001), 1, 3, 3, 0, 0, { 1 } };
	return n;
}

int GetIpForwardTable(void *table, uint32_t *size, int sort)
{
	ForwardRow r[4], t;
	int i, j, n = routes(r);
	uint32_t need = 4 + n * sizeof(ForwardRow);
	if (!size)
		return 87; /* ERROR_INVALID_PARAMETER */
	if (!table || *size < need) {
		*size = need;
		return ERROR_INSUFFICIENT_BUFFER;
	}
	for (i = 0; sort && i < n; i++) /* by destination, ascending */
		for (j = i + 1; j < n; j++)
			if (ntohl(r[j].dest) < ntohl(r[i].dest))
				t = r[i], r[i] = r[j], r[j] = t;
	*(int32_t *)table = n;
	memcpy((char *)table + 4, r, n * sizeof(ForwardRow));
	return NO_ERROR;
}

static void addr(IpAddr *a, uint32_t ip, uint32_t mask)
{
	inet_ntop(AF_INET, &ip, a->ip, sizeof a->ip);
	inet_ntop(AF_INET, &mask, a->mask, sizeof a->mask);
}

int GetAdaptersInfo(AdapterInfo *info, uint32_t *size)
{
	uint32_t index, ip, mask, gw;
	if (!size)
		return 87;
	if (!adapter(&index, &ip, &mask, &gw))
		return ERROR_NO_DATA;
	if (!info || *size < sizeof *info) {
		*size = sizeof *info;
		return ERROR_BUFFER_OVERFLOW;
	}
	memset(info, 0, sizeof *info);
	info->combo = info->index = index;
	world_get("adapter", "guid", info->name, sizeof info->name);
	snprintf(info->description, sizeof info->description, "Wireless network adapter %u", index);
	info->addrlen = world_get_mac("adapter", 0, "mac", info->addr) ? 6 : 0;
	info->type = 71; /* IF_TYPE_IEEE80211 */
	info->dhcp = 1;
	info->current = &info->ip;
	addr(&info->ip, ip, mask);
	addr(&info->gateway, gw, gw ? 0xFFFFFFFF : 0);
	addr(&info->dhcpserver, gw, gw ? 0xFFFFFFFF : 0);
	addr(&info->wins1, 0, 0);
	addr(&info->wins2, 0, 0);
	if (ip) {
		info->leaseobtained = (int32_t)time(NULL);
		info->leaseexpires = info->leaseobtained + 86400;
	}
	return NO_ERROR;
}

/* Longest-prefix match over the route table; destination as the Windows API takes it, in network order. */
int GetBestInterface(uint32_t destination, int32_t *index)
{
	ForwardRow r[4];
	int i, best = -1, n = routes(r);
	for (i = 0; i < n; i++)
		if ((destination & r[i].mask) == r[i].dest && (best < 0 || ntohl(r[i].mask) > ntohl(r[best].mask)))
			best = i;
	if (best < 0)
		return ERROR_NETWORK_UNREACHABLE;
	*index = (int32_t)r[best].ifindex;
	return NO_ERROR;
}

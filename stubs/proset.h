/* Stand-in support: the Intel PROSet SDK's profile record INTEL_WLAN_PROFILE with the fields the client
 * uses, as the two PROSet stand-ins share it (PROSetProfileMgr.c fills it, IntelPROSetAPI.c applies it).
 * Not vendor code. Enum values as 003's INTEL_AUTHMODE, INTEL_ALGORITHM, INTEL_USER_ALGORITHM. */
#ifndef NORMERO_PROSET_H
#define NORMERO_PROSET_H
enum { eOpen = 1, eShared, eWpa, eWpa_Psk, eRsn, eRsn_Psk };
enum { eNoWep = 1, eWep40bit, eWep104bit, eCkip40bit, eCkip104bit, eTkip, eCcmp };

typedef struct {
	char szProfileName[256], szESSID[33];
	int eAuthMode, eAlgorithm;
	unsigned short usKeyID;
	char szWep1[64];
	int bDot1xEnabled;
	char szPsk[65], szPskPassphrase[64];
	int sPskUserAlgorithm;
} INTEL_WLAN_PROFILE;
#endif

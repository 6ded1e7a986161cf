/* Stand-in for bthprops.cpl, the Windows Bluetooth API: BluetoothSelectDevices,
   BluetoothSelectDevicesFree and BluetoothEnumerateInstalledServices, structures as in
   bluetoothapis.h. The "picked" devices come from the environment variable BTHPROPS_DEVICES:
   devices separated by ';', each "address|name|class|service ids", e.g.
   "00:1A:7D:DA:71:13|Thermometer|0x000914|1101,1809" (ASCII name, class and ids in hex).
   No devices given: the picker is cancelled. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint16_t v[8]; } SYSTEMTIME;

typedef struct {
  uint32_t dwSize;
  uint64_t Address;
  uint32_t ulClassofDevice;
  int32_t fConnected, fRemembered, fAuthenticated;
  SYSTEMTIME stLastSeen, stLastUsed;
  uint16_t szName[248];
} BLUETOOTH_DEVICE_INFO;

typedef struct {
  uint32_t dwSize;
  uint32_t cNumOfClasses;
  void *prgClassOfDevices;
  void *pszInfo;
  void *hwndParent;
  int32_t fForceAuthentication, fShowAuthenticated, fShowRemembered, fShowUnknown;
  int32_t fAddNewDeviceWizard, fSkipServicesPage;
  void *pfnDeviceCallback;
  void *pvParam;
  uint32_t cNumDevices;
  BLUETOOTH_DEVICE_INFO *pDevices;
} BLUETOOTH_SELECT_DEVICE_PARAMS;

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

/* Reads the next device from *p: address, name and class into info, service ids into ids. 0 at the end. */
static int next_device(const char **p, BLUETOOTH_DEVICE_INFO *info, uint16_t *ids, uint32_t *nids) {
  const char *s = *p;
  char *e;
  int i;
  if (!s || !*s) return 0;
  memset(info, 0, sizeof *info);
  info->dwSize = sizeof *info;
  for (i = 0; i < 6; i++, s = e + 1) info->Address = info->Address << 8 | strtoul(s, &e, 16);
  for (i = 0; *s && *s != '|'; s++) if (i < 247) info->szName[i++] = (unsigned char)*s;
  info->ulClassofDevice = strtoul(s + 1, &e, 16);
  for (*nids = 0, s = e; (*s == '|' || *s == ',') && *nids < 64; s = e) ids[(*nids)++] = strtoul(s + 1, &e, 16);
  *p = *s == ';' ? s + 1 : s;
  return 1;
}

int BluetoothSelectDevices(BLUETOOTH_SELECT_DEVICE_PARAMS *params) {
  const char *p = getenv("BTHPROPS_DEVICES");
  BLUETOOTH_DEVICE_INFO info;
  uint16_t ids[64];
  uint32_t nids, n = 0;
  if (params->dwSize != sizeof *params) return 0;
  params->pDevices = NULL;
  while (next_device(&p, &info, ids, &nids) && (params->cNumDevices == 0 || n < params->cNumDevices)) {
    params->pDevices = realloc(params->pDevices, (n + 1) * sizeof info);
    params->pDevices[n++] = info;
  }
  params->cNumDevices = n;
  return n > 0;
}

int BluetoothSelectDevicesFree(BLUETOOTH_SELECT_DEVICE_PARAMS *params) {
  int had = params->pDevices != NULL;
  free(params->pDevices);
  params->pDevices = NULL;
  params->cNumDevices = 0;
  return had;
}

uint32_t BluetoothEnumerateInstalledServices(void *radio, const BLUETOOTH_DEVICE_INFO *device,
                                             uint32_t *count, GUID *guids) {
  const char *p = getenv("BTHPROPS_DEVICES");
  BLUETOOTH_DEVICE_INFO info;
  uint16_t ids[64];
  uint32_t nids = 0, n, i;
  int found = 0;
  while (!found && next_device(&p, &info, ids, &nids)) found = info.Address == device->Address;
  if (!found) nids = 0;
  /* Without a buffer only the count is given. */
  n = !guids ? 0 : *count < nids ? *count : nids;
  for (i = 0; i < n; i++) {
    GUID g = { ids[i], 0x0000, 0x1000, { 0x80, 0x00, 0x00, 0x80, 0x5F, 0x9B, 0x34, 0xFB } };
    guids[i] = g;
  }
  *count = guids ? n : nids;
  return n < nids ? 234 /* ERROR_MORE_DATA */ : 0;
}

/* Part of the Office host stand-in: Ole32's ProgIDFromCLSID, answering for the players the stand-in
   provides (Players.cs) and "class not registered" for every other CLSID. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t d1; uint16_t d2; uint16_t d3; uint8_t d4[8]; } guid_t;

static const struct { guid_t clsid; const char *progid; } players[] = {
    { { 0x6BF52A52, 0x394A, 0x11D3, { 0xB1, 0x53, 0x00, 0xC0, 0x4F, 0x79, 0xFA, 0xA6 } }, "WMPlayer.OCX.7" },
    { { 0xD27CDB6E, 0xAE6D, 0x11CF, { 0x96, 0xB8, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00 } }, "ShockwaveFlash.ShockwaveFlash.1" },
};

int64_t ProgIDFromCLSID(const guid_t *clsid, uint16_t **progid)
{
    size_t i, j, n;
    *progid = NULL;
    for (i = 0; i < sizeof(players) / sizeof(players[0]); i++) {
        if (memcmp(clsid, &players[i].clsid, sizeof(guid_t)) != 0)
            continue;
        n = strlen(players[i].progid);
        *progid = malloc((n + 1) * sizeof(uint16_t));
        for (j = 0; j <= n; j++)
            (*progid)[j] = (uint16_t)players[i].progid[j];
        return 0;
    }
    return (int64_t)(int32_t)0x80040154; /* REGDB_E_CLASSNOTREG */
}

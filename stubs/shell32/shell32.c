/* Stand-in for shell32.dll's SHGetKnownFolderPath, the one call of it the programs make
 * (UpdateManager, 007: the user's Downloads folder). Mono loads it as libshell32.dll.so.
 * FOLDERID_Downloads is $XDG_DOWNLOAD_DIR, else $HOME/Downloads; like Windows without
 * KF_FLAG_CREATE, a folder that does not exist is an error. The path is returned as a UTF-16
 * string from malloc, which Mono frees after copying it. */
#include <stdint.h>
#include <stdlib.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

static const GUID FOLDERID_Downloads =
    { 0x374DE290, 0x123F, 0x4565, { 0x91, 0x64, 0x39, 0xC4, 0x92, 0x5E, 0x46, 0x7B } };

#define E_INVALIDARG 0x80070057
#define E_FILE_NOT_FOUND 0x80070002
#define E_OUTOFMEMORY 0x8007000E

__attribute__((visibility("default")))
uint32_t SHGetKnownFolderPath(const GUID *rfid, uint32_t flags, void *token, uint16_t **ppszPath)
{
    char path[4096];
    const char *dir = getenv("XDG_DOWNLOAD_DIR");
    struct stat st;
    size_t i, n;

    (void)flags; (void)token;
    *ppszPath = NULL;
    if (rfid == NULL || memcmp(rfid, &FOLDERID_Downloads, sizeof(GUID)) != 0)
        return E_INVALIDARG;
    if (dir != NULL && *dir)
        snprintf(path, sizeof path, "%s", dir);
    else
        snprintf(path, sizeof path, "%s/Downloads", getenv("HOME") ? getenv("HOME") : "");
    if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode))
        return E_FILE_NOT_FOUND;
    /* The path is ASCII or UTF-8; code units above 0x7f are copied as they are (Latin-1). */
    n = strlen(path);
    if ((*ppszPath = malloc((n + 1) * sizeof(uint16_t))) == NULL)
        return E_OUTOFMEMORY;
    for (i = 0; i <= n; i++)
        (*ppszPath)[i] = (unsigned char)path[i];
    return 0;
}

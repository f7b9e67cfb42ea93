/* Stand-in for the Windows CE system library coredll.dll (mapped as "coredll.dll" by the parts' .dll.config
   files). Only the calls the components make beside the platform check, which uses the bare name "coredll"
   and gets no stand-in. State is kept in memory: the last requested power state, the cursors, the last power
   policy notification; the object store is the file system the program runs on. */
#include <stdint.h>

static uint32_t power_state_flags;

int RegFlushKey(uint32_t key) { return 0; /* ERROR_SUCCESS */ }
int SetSystemPowerState(const char *state, int flags, int options) { power_state_flags = (uint32_t)flags; return 0; }

/* Cursors (CDisplay): CreateCursor keeps the cursor's planes, SetCursor makes it current. */
#include <stdlib.h>
#include <string.h>
typedef struct { int hot_x, hot_y, width, height; unsigned char *and_plane, *xor_plane; } cursor;
static cursor *current_cursor;

void *CreateCursor(void *instance, int hot_x, int hot_y, int width, int height, const unsigned char *and_plane, const unsigned char *xor_plane)
{
    size_t size = (size_t)((width + 7) / 8 * height);
    cursor *c = calloc(1, sizeof *c);
    c->hot_x = hot_x; c->hot_y = hot_y; c->width = width; c->height = height;
    c->and_plane = malloc(size); memcpy(c->and_plane, and_plane, size);
    c->xor_plane = malloc(size); memcpy(c->xor_plane, xor_plane, size);
    return c;
}

void *SetCursor(void *handle) { void *previous = current_cursor; current_cursor = handle; return previous; }

/* Power (CPower): the last power policy notification. */
static uint32_t power_policy_message, power_policy_data;
void PowerPolicyNotify(uint32_t message, uint32_t data) { power_policy_message = message; power_policy_data = data; }

/* Object store (SmartMemory): the size and free space of the file system the program runs on. */
#include <sys/statvfs.h>
typedef struct { uint32_t store_size, free_size; } store_information;
int GetStoreInformation(store_information *info)
{
    struct statvfs fs;
    if (statvfs("/", &fs) != 0) return 0;
    unsigned long long size = (unsigned long long)fs.f_blocks * fs.f_frsize, free = (unsigned long long)fs.f_bavail * fs.f_frsize;
    info->store_size = size > 0xffffffffULL ? 0xffffffffU : (uint32_t)size;
    info->free_size = free > info->store_size ? info->store_size : (uint32_t)free;
    return 1;
}

/* Stand-in for the Windows CE system library coredll.dll (mapped as "coredll.dll" by the parts' .dll.config
   files). Only the calls the components make beside the platform check, which uses the bare name "coredll"
   and gets no stand-in. State is kept in memory: the last requested power state. */
#include <stdint.h>

static uint32_t power_state_flags;

int RegFlushKey(uint32_t key) { return 0; /* ERROR_SUCCESS */ }
int SetSystemPowerState(const char *state, int flags, int options) { power_state_flags = (uint32_t)flags; return 0; }

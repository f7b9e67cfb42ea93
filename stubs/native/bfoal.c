/* Stand-in for the device's OAL library behind CalnoRixCommon's bf_dll (mapped as bf_oal.dll by
   CalnoRixCommon.dll.config). The board's state is kept in memory: FPGA input/output ports (a write is read
   back; a saved write is kept apart as the value restored at start), FPGA dword registers, and the touch panel,
   which is not touched here. OAL API calls are recorded and accepted. */
#include <stdint.h>
#include <string.h>

typedef struct { int32_t x, y, move; } touch_pressure;

static uint8_t ports[256], saved_ports[256];
static struct { uint32_t address, value; } registers[64];
static int register_count;
static touch_pressure touch;
static int32_t last_api;

void OAL_F_TOUCH_Get_Pressure(touch_pressure *pressure) { *pressure = touch; }

int OAL_F_FPGA_InputPortRead(int32_t address, uint8_t *data, int32_t length)
{
    if (length > 0) data[0] = ports[address & 0xff];
    return 1;
}

void OAL_F_FPGA_OutputPortWrite(int32_t address, uint8_t data, int32_t save)
{
    ports[address & 0xff] = data;
    if (save) saved_ports[address & 0xff] = data;
}

void FPGA_L_WriteDWORD(uint32_t address, uint32_t value)
{
    for (int i = 0; i < register_count; i++)
        if (registers[i].address == address) { registers[i].value = value; return; }
    if (register_count < 64) { registers[register_count].address = address; registers[register_count++].value = value; }
}

int OALPC_L_CallAPI(const uint8_t *packet, int32_t length)
{
    if (length >= 4) memcpy(&last_api, packet, 4);
    return 1;
}

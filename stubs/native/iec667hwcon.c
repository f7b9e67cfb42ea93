/* Stand-in for the IEC667 board driver \Windows\IEC667HWCON.dll (mapped by CalnoRix.IEC667.dll.config).
   Only the functions the components call on this machine, with the board's state kept in memory:
   - GPIO: per port a direction mask (1 = output) and a data register; writes reach output pins only and
     reads give the register back.
   - IIC: a bus whose writes are acknowledged; reads return the bytes of the last write transaction in order.
   - PWM, sound and battery: the values set are kept; the sound plays once a file path is set. */
#include <stdint.h>
#include <string.h>

/* ---- GPIO ---- */
typedef struct { int dirs; int data; int priority; int idle_interval; } gpio_port;
static gpio_port ports[8];

static int port_write(gpio_port *p, int value) { p->data = (p->data & ~p->dirs) | (value & p->dirs) ; return 1; }

#define GPIO_PORT(X, N) \
    void SetPort##X##BitCfg(int bit, int cfg) { if (cfg) ports[N].dirs |= 1 << bit; else ports[N].dirs &= ~(1 << bit); } \
    int SetPort##X##Cfg(int cfg) { ports[N].dirs = cfg & 0xff; return 1; } \
    int SetPort##X##Bit(int bit, int value) { int mask = 1 << bit; return port_write(&ports[N], (ports[N].data & ~mask) | (value ? mask : 0)); } \
    int SetPort##X##Data(int value) { return port_write(&ports[N], value & 0xff); } \
    uint8_t GetPort##X##Bit(int bit) { return (ports[N].data >> bit) & 1; } \
    uint8_t GetPort##X##Data(void) { return (uint8_t)ports[N].data; } \
    void Port##X##WatchPriority(int priority) { ports[N].priority = priority; } \
    void Port##X##WatchIdleInterval(int interval) { ports[N].idle_interval = interval; }

GPIO_PORT(A, 0) GPIO_PORT(B, 1) GPIO_PORT(C, 2) GPIO_PORT(D, 3)
GPIO_PORT(E, 4) GPIO_PORT(F, 5) GPIO_PORT(G, 6) GPIO_PORT(H, 7)

/* ---- IIC ---- */
static uint64_t iic_ack_wait;
static int64_t iic_speed;
static uint8_t iic_last[64], iic_current[64];
static int iic_last_len, iic_current_len, iic_read_pos, iic_started;

void Init(void) { iic_last_len = iic_current_len = iic_read_pos = iic_started = 0; }
void SetACKWaitTimeOut(uint64_t wait) { iic_ack_wait = wait; }
void SetSpeed(int64_t speed) { iic_speed = speed; }
void StartSignal(void) { iic_started = 1; iic_current_len = 0; }
void StopSignal(void)
{
    if (iic_started && iic_current_len > 0)
    {
        memcpy(iic_last, iic_current, (size_t)iic_current_len);
        iic_last_len = iic_current_len;
        iic_read_pos = 0;
    }
    iic_started = 0;
}
int WriteByte(uint8_t data)
{
    if (iic_current_len < (int)sizeof iic_current) iic_current[iic_current_len++] = data;
    return 1;
}
uint8_t ReadByte(int ack)
{
    uint8_t data = iic_read_pos < iic_last_len ? iic_last[iic_read_pos] : 0xff;
    iic_read_pos = ack ? iic_read_pos + 1 : 0;
    return data;
}

/* ---- PWM ---- */
typedef struct { uint8_t clk_divider; uint32_t counter; int polarity; double duty_rate; int running; } pwm_channel;
static pwm_channel pwm[2];
static uint8_t pwm_prescaler, pwm_dead_time;

void SetPWMPrescaler(uint8_t prescaler) { pwm_prescaler = prescaler; }
void SetPWMClkDivider1(uint8_t divider) { pwm[0].clk_divider = divider; }
void SetPWMClkDivider2(uint8_t divider) { pwm[1].clk_divider = divider; }
void SetPWMCounter1(uint32_t counter) { pwm[0].counter = counter; }
void SetPWMCounter2(uint32_t counter) { pwm[1].counter = counter; }
void SetPWMDeadTime(uint8_t dead_time) { pwm_dead_time = dead_time; }
void SetPWMPolarity1(int polarity) { pwm[0].polarity = polarity; }
void SetPWMPolarity2(int polarity) { pwm[1].polarity = polarity; }
void SetPWMCarryFreq1(uint8_t prescaler, uint8_t divider, uint32_t counter) { pwm[0].clk_divider = divider; pwm_prescaler = prescaler; pwm[0].counter = counter; }
void SetPWMCarryFreq2(uint8_t prescaler, uint8_t divider, uint32_t counter) { pwm[1].clk_divider = divider; pwm_prescaler = prescaler; pwm[1].counter = counter; }
void SetPWMDutyRate1(double rate) { pwm[0].duty_rate = rate; }
void SetPWMDutyRate2(double rate) { pwm[1].duty_rate = rate; }
void Start_PWM1(void) { pwm[0].running = 1; }
void Start_PWM2(void) { pwm[1].running = 1; }
void Stop_PWM1(void) { pwm[0].running = 0; }
void Stop_PWM2(void) { pwm[1].running = 0; }
void PWMRestore(void) { memset(pwm, 0, sizeof pwm); pwm_prescaler = pwm_dead_time = 0; }

/* ---- Sound ---- */
static char sound_path[1024];
static uint32_t sound_volume;
static int sound_playing;

void SetPlayFilePath(const char *path) { strncpy(sound_path, path ? path : "", sizeof sound_path - 1); }
uint32_t GetVolume(void) { return sound_volume; }
void SetVolume(uint64_t volume) { sound_volume = (uint32_t)volume; }
int Play_Sound(void) { sound_playing = sound_path[0] != 0; return sound_playing; }
int Stop_Sound(void) { sound_playing = 0; return 1; }
void Pause_Sound(void) { sound_playing = 0; }
int Is_Play(void) { return sound_playing; }

/* ---- Battery and power ---- */
static double battery_max, battery_min, dc_offset;
static int powered = 1;

void SetBatteryVoltageLimit(double max, double min) { battery_max = max; battery_min = min; }
void SetExtDCPowerInOffsetVoltage(double offset) { dc_offset = offset; }
int IsExtDCPowerIN(void) { return powered; }
void PowerOFF(void) { powered = 0; }

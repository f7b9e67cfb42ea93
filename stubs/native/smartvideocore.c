/* Stand-in for the video capture driver \Windows\SmartVideoCoreDll.dll (mapped by CalnoRix.IEC667.dll.config).
   There is no camera here: the driver keeps what it is told (window, channel, picture controls, encoding
   parameters) and reports no frames, so captures fail and encoding runs only once its parameters are set. */
#include <stdint.h>
#include <string.h>

static void *preview_window;
static int preview_width, preview_height, capture_width, capture_height;
static int brightness = 128, hue, contrast = 128, saturation = 128;
static char encoding_path[1024];
static int encoding_ready, encoding_running;

void SetPreviewWindowHandle(void *handle) { preview_window = handle; }
int Stop(void) { return 1; }
void GetPreviewResolution(int *width, int *height) { *width = preview_width; *height = preview_height; }
void GetCaptureResolution(int *width, int *height) { *width = capture_width; *height = capture_height; }
int ImageMemoryCapture1(uint8_t *rgb565) { return 0; }
int CaptureStillImage(const char *path) { return 0; }
void SetEncodingParameter1(const char *path, uint32_t frame_rate, uint32_t bitrate)
{
    strncpy(encoding_path, path ? path : "", sizeof encoding_path - 1);
}
void SetEncodingParameter2(uint32_t gop, uint32_t intra_qp, uint32_t qp_max, float gamma) { }
int InitEncoding(void) { encoding_ready = encoding_path[0] != 0; return encoding_ready; }
int EndEncoding(void) { int was = encoding_ready; encoding_ready = encoding_running = 0; return was; }
int StopEncoding(void) { int was = encoding_running; encoding_running = 0; return was; }
void SetDefaultControl(void) { brightness = 128; hue = 0; contrast = 128; saturation = 128; }

/*
 * The CalnoRix types here come from the assembly referenced under the IEC667 alias, kept apart
 * from the CalnoRix namespace the other test files import. Each test builds fresh component
 * objects and checks what they report without the detected platform. The checks cover GPIO
 * direction and data masks, edge detection against a baseline, a PWM prescaler shared by both
 * channels and IIC bytes read back in write order. They also cover DAC byte order, sound volume
 * clamping, battery and video calls that stay off or fail, and absent input counter modules. The
 * DAC test reads through a second SmartIIC, so bytes written by one IIC user are visible to
 * another.
 */
extern alias IEC667;

using System;
using System.Threading;
using IEC667::CalnoRix;
using Xunit;

namespace Part005.Tests
{
    /// <summary>Part 005 on the stand-in board: the platform check fails here, and each component goes on as its constructor decides.</summary>
    public class IEC667Tests
    {
        [Fact]
        public void GpioWritesReachOutputPinsAndReadBack()
        {
            SmartGPIO gpio = new SmartGPIO();
            // Direction bits follow pin numbers: outputs on pins 0 and 3 give 0x09.
            gpio.PORTBDIR0 = SmartGPIO.PORTDIRS.OUTPUT;
            gpio.PORTBDIR3 = SmartGPIO.PORTDIRS.OUTPUT;
            Assert.Equal(0x09, gpio.PORTBDIRS);
            // Writing 0xFF keeps only the output bits, so 0x09 reads back.
            gpio.PORTBDATAS = 0xFF;
            Assert.Equal(0x09, gpio.PORTBDATAS);
            gpio.PORTBDATA3 = false;
            Assert.False(gpio.PORTBDATA3);
            Assert.True(gpio.PORTBDATA0);
            // Pin 1 is an input, so writing true to it reads back false.
            gpio.PORTBDATA1 = true;
            Assert.False(gpio.PORTBDATA1);
        }

        [Fact]
        public void GpioPortDetectionReportsEdgesAgainstItsBaseline()
        {
            SmartGPIO gpio = new SmartGPIO();
            gpio.PORTCDIRS = 0xFF;
            gpio.PORTCDATAS = 0x05;
            // 0x05 (pins 0 and 2 high) becomes the baseline.
            gpio.PortDetection_Initialize(SmartGPIO.PORTID.PORTC);
            gpio.PORTCDATAS = 0x06;
            // Going from 0x05 to 0x06 raises only pin 1, so HighActive gives PIN1.
            Assert.Equal(SmartGPIO.PORTPIN.PIN1, gpio.PortDetection(SmartGPIO.PORTID.PORTC, SmartGPIO.TRIGGERMODE.HighActive));
            gpio.PORTCDATAS = 0x04;
            // PIN1 here shows the baseline moved to 0x06 after the previous call; against 0x05 the
            // falling pin would have been pin 0.
            Assert.Equal(SmartGPIO.PORTPIN.PIN1, gpio.PortDetection(SmartGPIO.PORTID.PORTC, SmartGPIO.TRIGGERMODE.LowActive));
            // The expected masks match the extra argument being compared with the baseline: 7
            // against 0x04 differs in bits 0 and 1.
            Assert.Equal(SmartGPIO.PORTPIN.PIN0 | SmartGPIO.PORTPIN.PIN1, gpio.PortDetection(SmartGPIO.PORTID.PORTC, SmartGPIO.TRIGGERMODE.LevelChange, 7));
            // With chosen pins, only a change of every chosen pin moves the baseline.
            Assert.Equal((SmartGPIO.PORTPIN)1, gpio.PortDetection(SmartGPIO.PORTID.PORTC, SmartGPIO.TRIGGERMODE.LevelChange, 6, SmartGPIO.PORTPIN.PIN0 | SmartGPIO.PORTPIN.PIN3));
            // 6 differed from 7 in pin 0 only, which left the baseline at 7, so 14 (0x0E) now
            // differs from it in both chosen pins 0 and 3.
            Assert.Equal(SmartGPIO.PORTPIN.PIN0 | SmartGPIO.PORTPIN.PIN3, gpio.PortDetection(SmartGPIO.PORTID.PORTC, SmartGPIO.TRIGGERMODE.LevelChange, 14, SmartGPIO.PORTPIN.PIN0 | SmartGPIO.PORTPIN.PIN3));
        }

        [Fact]
        public void GpioWatchNeedsTheDetectedPlatform()
        {
            SmartGPIO gpio = new SmartGPIO();
            gpio.EvtPortDDatasChange += (s, e) => { };
            // Even with a handler attached, the watch doesn't start here, and stopping a watch
            // that never started leaves an empty queue.
            gpio.PortDWatchStart();
            Assert.False(gpio.IsPortDWatchStart);
            gpio.PortDWatchStop();
            Assert.Equal(0u, gpio.GetPortDQueueWaitingCount());
        }

        [Fact]
        public void PwmChannelsShareOnePrescaler()
        {
            SmartPWM pwm = new SmartPWM();
            // Both channels set the prescaler: the second call's 20 replaces the first call's 10,
            // while each channel keeps its own counter, 100 and 300.
            pwm.SetCarryFrequency1(SmartPWM.CLOCKDIVIDER.DIVIDE2, 10, 100);
            pwm.SetCarryFrequency2(SmartPWM.CLOCKDIVIDER.DIVIDE2, 20, 300);
            pwm.DutyRate2 = 75;
            pwm.StartPWM2();
            Assert.Equal(20, pwm.PreScaler);
            Assert.Equal(100u, pwm.PWMCounter1);
            Assert.Equal(300u, pwm.PWMCounter2);
            Assert.Equal(75, pwm.DutyRate2);
            pwm.StopPWM2();
            pwm.ReleasePWM();
        }

        [Fact]
        public void IicWritesAreAcknowledgedAndReadBack()
        {
            SmartIIC iic = new SmartIIC();
            iic.Initial();
            iic.Speed = 2;
            iic.Start_Signal();
            // Write_Byte returns true for an acknowledged byte.
            Assert.True(iic.Write_Byte(0x12));
            Assert.True(iic.Write_Byte(0x34));
            iic.Stop_Signal();
            // Reads return the written bytes in order, with the last one read using NOACK.
            Assert.Equal(0x12, iic.Read_Byte(SmartIIC.ACKSIG.ACK));
            Assert.Equal(0x34, iic.Read_Byte(SmartIIC.ACKSIG.NOACK));
            Assert.Equal(2, iic.Speed);
        }

        [Fact]
        public void DacSendsAddressThenHighThenLowByte()
        {
            SmartDAC dac = new SmartDAC();
            SmartIIC bus = new SmartIIC();
            // 0x9C40 goes out as high byte 0x9C, then low byte 0x40, after the address byte 0x9A,
            // and the channel reads back as channel 2.
            dac.DAC_OutPut(0x1234, 0x9C40);
            Assert.Equal(SmartDAC.DACOUTCHANNEL.DAC_CHANNEL2, dac.ChannelSelect);
            // A separate SmartIIC reads these bytes, so the bus data is shared between instances.
            Assert.Equal(0x9A, bus.Read_Byte(SmartIIC.ACKSIG.ACK));
            Assert.Equal(0x9C, bus.Read_Byte(SmartIIC.ACKSIG.ACK));
            Assert.Equal(0x40, bus.Read_Byte(SmartIIC.ACKSIG.NOACK));
        }

        [Fact]
        public void SoundPlaysAFileAndKeepsItsVolumeWithinLimits()
        {
            SmartSound sound = new SmartSound();
            sound.PlayFilePath = "/tmp/chime.wav";
            Assert.True(sound.Play());
            Assert.True(sound.IsPlay());
            sound.Pause();
            Assert.False(sound.IsPlay());
            Assert.True(sound.Stop());

            // 0x10000 is above 0xFFFF and is refused, leaving 1000.
            sound.Volume = 1000;
            sound.Volume = 0x10000;
            Assert.Equal(1000ul, sound.Volume);
            sound.UpDownVolumeStep = 2500;
            // 1000 minus a 2500 step clamps at 0 instead of wrapping.
            sound.DownStepVolume();
            Assert.Equal(0ul, sound.Volume);
            sound.Volume = 64000;
            // 64000 + 2500 = 66500 passes 0xFFFF (65535), so the volume clamps there.
            sound.UpStepVolume();
            Assert.Equal(0xFFFFul, sound.Volume);
            // A step above 0xFFFF is refused too, keeping 2500.
            sound.UpDownVolumeStep = 0x10000;
            Assert.Equal(2500u, sound.UpDownVolumeStep);
        }

        [Fact]
        public void BatteryReadingsStayOffWithoutTheDriver()
        {
            SmartBattery battery = new SmartBattery();
            battery.MaxVoltage = 8.4;
            battery.OffsetVoltage = 0.3;
            Assert.Equal(8.4, battery.MaxVoltage);
            // Without the driver the readings stay at zero, while the settings are kept.
            Assert.Equal(0.0, battery.GetBatteryVoltage());
            Assert.Equal(0, battery.GetBatteryPercent());
            Assert.True(battery.IsExtDCPowerIN());
            // External power reads true until PowerOFF, then false.
            battery.PowerOFF();
            Assert.False(battery.IsExtDCPowerIN());
        }

        [Fact]
        public void VideoKeepsItsControlsAndRefusesGatedCalls()
        {
            SmartVideo video = new SmartVideo();
            // Initialization and Play fail here, yet the control properties are still stored.
            Assert.False(video.Initialization(SmartVideo.PREVIEWRESOLUTIONS.PREVIEW320X240));
            Assert.False(video.Play());
            video.SourceChannel = SmartVideo.INPUTCHANNEL.CHANNEL3;
            video.BrightnessControl = 200;
            Assert.Equal(SmartVideo.INPUTCHANNEL.CHANNEL3, video.SourceChannel);
            // SetDefaultControl resets brightness from 200 to 128.
            video.SetDefaultControl();
            Assert.Equal(128, video.BrightnessControl);
            Assert.False(video.CaptureStillImage("/tmp/still.bmp"));
            video.SetEncodingParameter1("/tmp/out.avi", 30, 1000000);
            // Encoding setup and teardown report success, while RunEncoding reports failure.
            Assert.True(video.InitEncoding());
            Assert.False(video.RunEncoding());
            Assert.True(video.EndEncoding());
        }

        [Fact]
        public void InputCounterModulesExistOnlyWhenInstalled()
        {
            SmartInputCounter counter = new SmartInputCounter();
            // Counter modules that aren't installed are null, not empty objects.
            Assert.Null(counter.InputCounterA1);
            Assert.Null(counter.InputCounterB2);
        }

        [Fact]
        public void WatchDogTimesOutWhenTheUiStopsResettingIt()
        {
            SmartWatchDog dog = new SmartWatchDog { RebootInterval = 0, DebugMode = false };
            ManualResetEvent timedOut = new ManualResetEvent(false);
            dog.OnTimeOutEvent += (s, e) => timedOut.Set();
            // Nothing resets the dog after Start, so with interval 0 and DebugMode off the timeout
            // must fire within 5 s.
            dog.Start();
            Assert.True(timedOut.WaitOne(5000));
        }
    }
}

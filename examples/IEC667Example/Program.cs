/*
 * Drives the IEC667 components in a fixed order, printing each value read back. The order is GPIO
 * port A direction then data; PWM channel 1 carry frequency, duty and start; a DAC output followed
 * by three IIC byte reads; and the sound volume.
 */
using System;
using CalnoRix;

namespace IEC667Example
{
    /// <summary>Creates the IEC667 components and sets them going; prints what came back from the board.</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            SmartGPIO gpio = new SmartGPIO();
            // 0x0F sets bits 0 to 3, the four output pins named in the printed text.
            gpio.PORTADIRS = 0x0F;
            gpio.PORTADATAS = 0xA5;
            Console.WriteLine("GPIO port A: wrote 0xA5 with pins 0-3 output, read 0x{0:X2}", gpio.PORTADATAS);
            gpio.PORTADATA4 = true;
            Console.WriteLine("GPIO port A pin 4 (input) after writing 1: {0}", gpio.PORTADATA4);

            SmartPWM pwm = new SmartPWM();
            pwm.SetCarryFrequency1(SmartPWM.CLOCKDIVIDER.DIVIDE2, 40, 200);
            pwm.DutyRate1 = 25;
            pwm.StartPWM1();
            Console.WriteLine("PWM 1: prescaler {0}, counter {1}, duty {2} %", pwm.PreScaler, pwm.PWMCounter1, pwm.DutyRate1);

            SmartDAC dac = new SmartDAC();
            dac.DAC_OutPut(SmartDAC.DACOUTCHANNEL.DAC_CHANNEL2, 40000);
            SmartIIC iic = new SmartIIC();
            // C# evaluates arguments left to right, so the three bytes are read in order and only
            // the last is answered with NOACK.
            Console.WriteLine("DAC output 40000 on channel 2, bus bytes: 0x{0:X2} 0x{1:X2} 0x{2:X2}",
                iic.Read_Byte(SmartIIC.ACKSIG.ACK), iic.Read_Byte(SmartIIC.ACKSIG.ACK), iic.Read_Byte(SmartIIC.ACKSIG.NOACK));

            SmartSound sound = new SmartSound();
            sound.Volume = 30000;
            Console.WriteLine("Sound volume: {0}", sound.Volume);
        }
    }
}

/*
 * Reboot helper that calls coredll's PowerPolicyNotify.
 */
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.Hosting;
using System.Windows.Forms;

namespace CalnoRix
{
    public class CPower
    {
        [DllImport("Coredll.dll", EntryPoint = "PowerPolicyNotify", SetLastError = true)]
        private extern static void PowerPolicyNotify(uint dwMessage, uint dwData);


        ///////////////////////////////////////////////////////////////////////////
        public CPower()
        {

        }
        ///////////////////////////////////////////////////////////////////////////
        public void ReBoot()
        {
            // Sends the same notification twice with a 2.5 second sleep after each, so ReBoot
            // blocks its caller for about five seconds unless the device goes down first.
            PowerPolicyNotify(6, 1);
            System.Threading.Thread.Sleep(2500);

            PowerPolicyNotify(6, 1);
            System.Threading.Thread.Sleep(2500);
        }
        ///////////////////////////////////////////////////////////////////////////
    }
}

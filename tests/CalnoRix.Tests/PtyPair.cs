/*
 * Runs one socat process for the pair's lifetime: the constructor clears old links, starts socat
 * and waits for both links, and Dispose stops the process and deletes the links.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace CalnoRix.Tests
{
    /// <summary>A connected pair of serial ports: socat pseudo-terminals linked under two COM names in the working directory.</summary>
    internal sealed class PtyPair : IDisposable
    {
        private readonly Process m_Socat;
        private readonly string[] m_Names;

        public PtyPair(string first, string second)
        {
            m_Names = new[] { first, second };
            // Old links are removed first so that the wait below sees only links made by this
            // socat run.
            foreach (string name in m_Names) File.Delete(name);
            m_Socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + first + " pty,raw,echo=0,link=" + second) { UseShellExecute = false });
            // Polls up to 100 times at 50 ms, about 5 s, and returns without error if the links
            // never appear.
            for (int i = 0; i < 100 && !(File.Exists(first) && File.Exists(second)); i++) Thread.Sleep(50);
        }

        public void Dispose()
        {
            m_Socat.Kill();
            m_Socat.WaitForExit();
            foreach (string name in m_Names) File.Delete(name);
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Base of the COM managers. On Windows the instance is entered in the running object table
    /// under its class id (with the given COM interface), so a client can attach to the running
    /// program's manager; Dispose takes it out again.
    /// </summary>
    public abstract class BaseManager : IDisposable
    {
        private int _cookie;

        [DllImport("oleaut32.dll", PreserveSig = false)]
        private static extern void RegisterActiveObject(IntPtr punk, ref Guid rclsid, int dwFlags, out int pdwRegister);

        [DllImport("oleaut32.dll", PreserveSig = false)]
        private static extern void RevokeActiveObject(int dwRegister, IntPtr pvReserved);

        protected BaseManager(Type interfaceType)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            IntPtr unknown = Marshal.GetComInterfaceForObject(this, interfaceType);
            try
            {
                Guid clsid = GetType().GUID;
                RegisterActiveObject(unknown, ref clsid, 0, out _cookie);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_cookie == 0) return;
            RevokeActiveObject(_cookie, IntPtr.Zero);
            _cookie = 0;
        }
    }
}

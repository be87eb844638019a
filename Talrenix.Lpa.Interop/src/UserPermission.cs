/*
 * Bit flags for user rights: each value is a distinct power of two, so rights combine with OR and
 * are tested with AND.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop
{
    [Flags]
    [ComVisible(true)]
    public enum UserPermission
    {
        None = 0,
        Learn = 0x1,
        Analysis = 0x2,
        AdvAnalysis = 0x4,
        Maintenance = 0x8,
        ClearCountersAndTrends = 0x10,
        MachineConfig = 0x20,
        PartNumLoad = 0x40,
        LogFileAccess = 0x80,
        AddRemoveDevice = 0x100,
        FactoryDefaults = 0x200,
        SystemTray = 0x400,
        AppShutdown = 0x800,
    }
}

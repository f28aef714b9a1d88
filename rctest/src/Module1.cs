/*
 * Declares the stdcall entry points of REMOTECONTROL64.DLL that the form uses, under their native
 * names, with strings marshalled as ANSI, and keeps the connection handle they share. rcConnect2
 * writes the handle, and every other call except rcUpdateCSVChecksum takes it as its first
 * argument. Text results come back through a StringBuilder that the caller allocates, with its
 * size passed as the length argument. Names are read by a First call and then Next calls until one
 * fails. Each function returns an Int32 status code that the caller has to check.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace rctest
{
    /// <summary>
    /// The entry points of REMOTECONTROL64.DLL that the form calls, under their native names, and the
    /// handle of the form's connection.
    /// </summary>
    static class Module1
    {
        /// <summary>
        /// Filled in by rcConnect2 and passed to every later call.
        /// </summary>
        public static Int32 rcHandle;

        /// <summary>
        /// connectiontype is passed as a plain number, so any value reaches the library. The handle
        /// written to connectionhandle is meant to be stored in rcHandle for the calls below.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcConnect2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcConnect2(out Int32 connectionhandle, Int32 connectiontype, string hwdevice, string inipath);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcDisconnect2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcDisconnect2(Int32 handle);
        /// <summary>
        /// The First call starts the device enumeration and the Next call continues it, so the
        /// library keeps a cursor per handle. The native buffer is sized from the StringBuilder's
        /// capacity, so the length passed should not exceed that capacity.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetFirstDeviceName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetFirstDeviceName2(Int32 handle, StringBuilder devname, Int32 maxdevnamelen);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetNextDeviceName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetNextDeviceName2(Int32 handle, StringBuilder devname, Int32 maxdevnamelen);
        /// <summary>
        /// Only the First call takes the device name, and the Next call continues within the device
        /// that the First call chose. The enum-value pair below repeats both names on every call
        /// instead.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetFirstRegisterName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetFirstRegisterName2(Int32 handle, string devname, StringBuilder regname, Int32 maxregnamelen);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetNextRegisterName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetNextRegisterName2(Int32 handle, StringBuilder regname, Int32 maxparlen);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegFirstEnumValue2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegFirstEnumValue2(Int32 handle, string devname, string regname, StringBuilder enumname, Int32 maxenumnamelen);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegNextEnumValue2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegNextEnumValue2(Int32 handle, string devname, string regname, StringBuilder enumname, Int32 maxenumnamelen);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegAsDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegAsDouble2(Int32 handle, string devname, string regname, out double value, Int32 timeout, out Int32 timestamp);
        /// <summary>
        /// The string read, like the name enumerations, needs both a buffer and its length. The
        /// double read returns only the number.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegAsString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegAsString2(Int32 handle, string devname, string regname, StringBuilder value, Int32 maxvallen, Int32 timeout, out Int32 timestamp);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegFromDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcSetRegFromDouble2(Int32 handle, string devname, string regname, double value);
        /// <summary>
        /// The NV variants write non-volatile registers. Through class RC, the tests show them
        /// refused with a not-NV code on any other register.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegNVFromDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcSetRegNVFromDouble2(Int32 handle, string devname, string regname, double value);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegFromString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcSetRegFromString2(Int32 handle, string devname, string regname, string value);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegNVFromString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcSetRegNVFromString2(Int32 handle, string devname, string regname, string value);
        /// <summary>
        /// queuesize sets how many entries the log holds. The RC tests show that 0 is refused, and
        /// that once the queue is full the next read reports an overflow before the kept entries
        /// come back.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcLogRegStart2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcLogRegStart2(Int32 handle, string devname, string regname, Int32 queuesize);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcLogRegStop2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcLogRegStop2(Int32 handle, string devname, string regname);
        /// <summary>
        /// Each log read takes one entry, oldest first. It fails with a log-empty code once the
        /// queue is drained, and with a not-logged code after rcLogRegStop2.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegFromLogAsDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegFromLogAsDouble2(Int32 handle, string devname, string regname, out double value, out Int32 timestamp);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegFromLogAsString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegFromLogAsString2(Int32 handle, string devname, string regname, StringBuilder value, Int32 maxvallen, out Int32 timestamp);
        /// <summary>
        /// Minimum and maximum come from two separate calls, and each returns its own status.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegMinVal2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegMinVal2(Int32 handle, string devname, string regname, out double min);
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegMaxVal2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcGetRegMaxVal2(Int32 handle, string devname, string regname, out double max);
        /// <summary>
        /// This call takes no handle, so it can run while disconnected. After it, an edited CSV at
        /// inipath is accepted by rcConnect2 instead of being refused as a wrong file.
        /// </summary>
        [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcUpdateCSVChecksum", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 rcUpdateCSVChecksum(string inipath);
    }
}

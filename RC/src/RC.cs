/*
 * Wraps a native remote-control library in an instance class that holds one connection handle and
 * the result of its latest call. Each wrapper turns .NET strings into zero-terminated 500-byte
 * buffers and picks the 32-bit or 64-bit import set by pointer size. It stores the native return
 * code in ErrorCode and returns true only when that code is RMTCTRLERR_OK. Connect must succeed
 * first, because it fills the handle that every later native call receives; Disconnect hands that
 * handle back. Enumerations are first/next pairs, and the list helpers loop over them until the
 * no-more-data code, which they report as success. String outputs become "__error__" whenever a
 * call fails.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class RC
{
    /// <summary>
    /// Return codes compared against what the native functions return; each wrapper stores the raw
    /// value in ErrorCode, and 0 is the only value the methods count as success.
    /// </summary>
    public const Int32 RMTCTRLERR_OK = 0;
    /// <summary>
    /// Ends a first/next enumeration; GetDevices, GetRegisters and GetValues treat it as the normal
    /// end of their loops and turn it into RMTCTRLERR_OK.
    /// </summary>
    public const Int32 RMTCTRLERR_NOMOREDATA = 1;
    public const Int32 RMTCTRLERR_NOCFGFILE = 2;
    public const Int32 RMTCTRLERR_WRONGCFGFILE = 3;
    public const Int32 RMTCTRLERR_BUFFERTOOSHORT = 4;
    public const Int32 RMTCTRLERR_NOSUCHDEVICE = 5;
    public const Int32 RMTCTRLERR_NOSUCHREGISTER = 6;
    public const Int32 RMTCTRLERR_CANTCONNECT = 7;
    public const Int32 RMTCTRLERR_TIMEOUT = 8;
    public const Int32 RMTCTRLERR_READONLY = 9;
    public const Int32 RMTCTRLERR_NOT_NV = 10;
    public const Int32 RMTCTRLERR_HILIMIT = 11;
    public const Int32 RMTCTRLERR_LOLIMIT = 12;
    public const Int32 RMTCTRLERR_NOSUCHVALUE = 13;
    public const Int32 RMTCTRLERR_NOTLOGGED = 14;
    public const Int32 RMTCTRLERR_MEMORYFULL = 15;
    public const Int32 RMTCTRLERR_LOGISEMPTY = 16;
    public const Int32 RMTCTRLERR_ALREADYCONNECTED = 17;
    public const Int32 RMTCTRLERR_NOTYETCONNECTED = 18;
    /// <summary>
    /// Stands apart from the small sequential codes above; like any code that no case in
    /// SetErrorString matches, it leaves ErrorString holding the text from the previous call.
    /// </summary>
    public const Int32 RMTCTRLERR_LOGOVERFLOW = Int32.MinValue;



    /// <summary>
    /// The values are explicit because Connect casts the member to Int32 and passes that number
    /// straight to the native connect call.
    /// </summary>
    public enum ConnectionType {usb=0, rs232=1, tcp=2, sim=3}; 

    /// <summary>
    /// Native connection handle, written only by Connect through its out argument and passed
    /// unchanged as the first argument of every later native call; it is 0 until Connect first
    /// runs.
    /// </summary>
    Int32 handle;

    /// <summary>
    /// 32-bit import set, used when IntPtr.Size is 4. Strings cross as byte arrays that the
    /// wrappers have already zero-terminated, so CharSet does not change how they are passed;
    /// results are Int32 codes compared with the constants above.
    /// </summary>
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcConnect2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    static extern Int32 rcConnect2(out Int32 connectionhandle, Int32 connectiontype, byte[] hwdevice, byte[] inipath);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcDisconnect2", CallingConvention = CallingConvention.StdCall)]
    static extern Int32 rcDisconnect2(Int32 handle);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetFirstDeviceName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetFirstDeviceName2(int handle, byte[] devname, Int32 maxdevnamelen);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetNextDeviceName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetNextDeviceName2(int handle, byte[] devname, Int32 maxdevnamelen);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetFirstRegisterName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetFirstRegisterName2(int handle, byte[] devname, byte[] regname, Int32 maxregnamelen);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetNextRegisterName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetNextRegisterName2(int handle, byte[] regname, Int32 maxparlen);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcIsRegisterWriteable2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcIsRegisterWriteable2(int handle, byte[] devname, byte[] regname, out Int32 isWriteable);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcIsRegisterNV2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcIsRegisterNV2(int handle, byte[] devname, byte[] regname, out Int32 isNV);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegFirstEnumValue2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFirstEnumValue2(int handle, byte[] devname, byte[] regname, byte[] enumname, Int32 maxenumnamelen);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegNextEnumValue2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegNextEnumValue2(int handle, byte[] devname, byte[] regname, byte[] enumname, Int32 maxenumnamelen);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegAsDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegAsDouble2(int handle, byte[] devname, byte[] regname, out double value, Int32 timeout, out Int32 timestamp);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcSetRegFromDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromDouble2(int handle, byte[] devname, byte[] regname, double value);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcSetRegFromDoubleA2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromDoubleA2(int handle, byte[] devname, byte[] regname, double value, Int32 forcelimits);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcSetRegNVFromDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegNVFromDouble2(int handle, byte[] devname, byte[] regname, double value);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegAsString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegAsString2(int handle, byte[] devname, byte[] regname, byte[] value, Int32 maxvallen, Int32 timeout, out Int32 timestamp);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcSetRegFromString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromString2(int handle, byte[] devname, byte[] regname, byte[] value);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcSetRegFromStringA2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromStringA2(int handle, byte[] devname, byte[] regname, byte[] value, Int32 forcelimits);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcSetRegNVFromString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegNVFromString2(int handle, byte[] devname, byte[] regname, byte[] value);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcLogRegStart2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcLogRegStart2(int handle, byte[] devname, byte[] regname, Int32 queuesize);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcLogRegStop2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcLogRegStop2(int handle, byte[] devname, byte[] regname);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegFromLogAsDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFromLogAsDouble2(int handle, byte[] devname, byte[] regname, out double value, out Int32 timestamp);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegFromLogAsString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFromLogAsString2(int handle, byte[] devname, byte[] regname, byte[] value, Int32 maxvallen, out Int32 timestamp);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegMinVal2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegMinVal2(int handle, byte[] devname, byte[] regname, out double min);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegMaxVal2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegMaxVal2(int handle, byte[] devname, byte[] regname, out double max);
    [DllImport("REMOTECONTROL.DLL", EntryPoint = "rcGetRegFmtString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFmtString2(int handle, byte[] devname, byte[] regname, byte[] value, Int32 maxvallen);

    /// <summary>
    /// 64-bit import set: the same entry points loaded from the 64-bit library file, with a 64
    /// suffix on the C# names so both sets can exist in one class; chosen when IntPtr.Size is
    /// greater than 4.
    /// </summary>
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcConnect2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    static extern Int32 rcConnect264(out Int32 connectionhandle, Int32 connectiontype, byte[] hwdevice, byte[] inipath);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcDisconnect2", CallingConvention = CallingConvention.StdCall)]
    static extern Int32 rcDisconnect264(Int32 handle);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetFirstDeviceName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetFirstDeviceName264(int handle, byte[] devname, Int32 maxdevnamelen);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetNextDeviceName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetNextDeviceName264(int handle, byte[] devname, Int32 maxdevnamelen);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetFirstRegisterName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetFirstRegisterName264(int handle, byte[] devname, byte[] regname, Int32 maxregnamelen);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetNextRegisterName2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetNextRegisterName264(int handle, byte[] regname, Int32 maxparlen);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcIsRegisterWriteable2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcIsRegisterWriteable264(int handle, byte[] devname, byte[] regname, out Int32 isWriteable);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcIsRegisterNV2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcIsRegisterNV264(int handle, byte[] devname, byte[] regname, out Int32 isNV);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegFirstEnumValue2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFirstEnumValue264(int handle, byte[] devname, byte[] regname, byte[] enumname, Int32 maxenumnamelen);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegNextEnumValue2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegNextEnumValue264(int handle, byte[] devname, byte[] regname, byte[] enumname, Int32 maxenumnamelen);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegAsDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegAsDouble264(int handle, byte[] devname, byte[] regname, out double value, Int32 timeout, out Int32 timestamp);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegFromDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromDouble264(int handle, byte[] devname, byte[] regname, double value);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegFromDoubleA2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromDoubleA264(int handle, byte[] devname, byte[] regname, double value, Int32 forcelimits);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegNVFromDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegNVFromDouble264(int handle, byte[] devname, byte[] regname, double value);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegAsString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegAsString264(int handle, byte[] devname, byte[] regname, byte[] value, Int32 maxvallen, Int32 timeout, out Int32 timestamp);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegFromString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromString264(int handle, byte[] devname, byte[] regname, byte[] value);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegFromStringA2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegFromStringA264(int handle, byte[] devname, byte[] regname, byte[] value, Int32 forcelimits);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcSetRegNVFromString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcSetRegNVFromString264(int handle, byte[] devname, byte[] regname, byte[] value);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcLogRegStart2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcLogRegStart264(int handle, byte[] devname, byte[] regname, Int32 queuesize);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcLogRegStop2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcLogRegStop264(int handle, byte[] devname, byte[] regname);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegFromLogAsDouble2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFromLogAsDouble264(int handle, byte[] devname, byte[] regname, out double value, out Int32 timestamp);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegFromLogAsString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFromLogAsString264(int handle, byte[] devname, byte[] regname, byte[] value, Int32 maxvallen, out Int32 timestamp);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegMinVal2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegMinVal264(int handle, byte[] devname, byte[] regname, out double min);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegMaxVal2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegMaxVal264(int handle, byte[] devname, byte[] regname, out double max);
    [DllImport("REMOTECONTROL64.DLL", EntryPoint = "rcGetRegFmtString2", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public static extern Int32 rcGetRegFmtString264(int handle, byte[] devname, byte[] regname, byte[] value, Int32 maxvallen);

    /// <summary>
    /// Copies s into bs as a zero-terminated byte string. Each char is narrowed to its low 8 bits,
    /// so only characters up to U+00FF pass through unchanged. bs needs s.Length + 1 bytes; with
    /// the 500-byte buffers used here, a string of 500 or more characters throws
    /// IndexOutOfRangeException, and a null s throws NullReferenceException in the foreach.
    /// </summary>
    private static void Str2ByteStr(string s, byte[] bs)
    {
        int i = 0;

        foreach (char ss in s)
        {
            bs[i++] = (byte)ss;
        }
        // The terminator marks where the string ends; for "abc" it lands at bs[3].
        bs[i] = 0;
    }

    /// <summary>
    /// Reads bytes from index 0 up to the first zero byte and widens each one to a char; bytes 'O',
    /// 'K', 0 give "OK". If bs holds no zero byte, the index runs past the end and throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static string ByteStr2Str(byte[] bs)
    {
        int i = 0;
        char c;
        string s = "";
        while((c = (char)bs[i++])!= 0)
        {
        	 s+=c;
        }
        return s;
    }
    
    /// <summary>
    /// Raw code from the most recent native call made through this instance; each wrapper
    /// overwrites it, so read it before making the next call.
    /// </summary>
    public Int32 ErrorCode;
    /// <summary>
    /// Message text for ErrorCode, filled in by SetErrorString.
    /// </summary>
    public String ErrorString;
    /// <summary>
    /// Set to true only by a successful Connect and to false by Disconnect; no method here reads
    /// it, so native calls are made whatever its value.
    /// </summary>
    public bool connected;

    /// <summary>
    /// Reads only ErrorCode, so each wrapper calls it after assigning the code; it leaves
    /// ErrorString unchanged for a code that has no case.
    /// </summary>
    private void SetErrorString()
    {
        switch (ErrorCode)
        {
            case RMTCTRLERR_OK: ErrorString = "OK, no error"; break;
            case RMTCTRLERR_NOMOREDATA: ErrorString = "No more data, the end of enumerated list is reached"; break;
            case RMTCTRLERR_NOCFGFILE: ErrorString = "REMOTECONTROL.CSV is not found"; break;
            case RMTCTRLERR_WRONGCFGFILE: ErrorString = "Wrong REMOTECONTROL.CSV, not licensed or contains garbage"; break;
            case RMTCTRLERR_BUFFERTOOSHORT: ErrorString = "Application provided return buffer is too short"; break;
            case RMTCTRLERR_NOSUCHDEVICE: ErrorString = "Nonexisting device name"; break;
            case RMTCTRLERR_NOSUCHREGISTER: ErrorString = "nonexisting register name"; break;
            case RMTCTRLERR_CANTCONNECT: ErrorString = "Can't connect. Either such port doesn't exist or is occupied by different application"; break;
            case RMTCTRLERR_TIMEOUT: ErrorString = "Timeout occured waiting for device answer"; break;
            case RMTCTRLERR_READONLY: ErrorString = "Register is not writeable"; break;
            case RMTCTRLERR_NOT_NV: ErrorString = "Register is not NonVolatile"; break;
            case RMTCTRLERR_HILIMIT: ErrorString = "Not allowed value, too high"; break;
            case RMTCTRLERR_LOLIMIT: ErrorString = "Not allowed value, too low"; break;
            case RMTCTRLERR_NOSUCHVALUE: ErrorString = "Value is not listed in allowed values list"; break;
            case RMTCTRLERR_NOTLOGGED: ErrorString = "Register is not being logged"; break;
            case RMTCTRLERR_MEMORYFULL: ErrorString = "Not enough memory to allocate log buffer"; break;
            case RMTCTRLERR_LOGISEMPTY: ErrorString = "Log is empty, no data"; break;
            case RMTCTRLERR_ALREADYCONNECTED: ErrorString = "Already connected"; break;
            case RMTCTRLERR_NOTYETCONNECTED: ErrorString = "Not yet connected"; break;
        }
    }

    /// <summary>
    /// Connects with the chosen transport, hardware device string and ini path, each copied into a
    /// 500-byte zero-terminated buffer. The native call writes the new handle into the handle
    /// field, and the return value reports whether the code was OK.
    /// </summary>
    public bool Connect(ConnectionType contype, string hwdevice, string inipath)
    {
        // Each buffer holds at most 499 characters plus the terminator; a longer hwdevice or
        // inipath makes Str2ByteStr throw before any native call is made.
        byte[] bhwdevice = new byte[500];
        byte[] binipath = new byte[500];
        Str2ByteStr(hwdevice, bhwdevice);
        Str2ByteStr(inipath, binipath);
        
        // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this test picks the
        // import set whose library matches the process; the same test is repeated in every wrapper
        // below.
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcConnect264(out handle, (Int32)contype, bhwdevice, binipath);
        }
        else
        {
            ErrorCode = rcConnect2(out handle, (Int32)contype, bhwdevice, binipath);
        }
        SetErrorString();
        // connected is set only here; a failed Connect leaves it unchanged, so it can still read
        // true after an earlier successful connection.
        if (ErrorCode == RMTCTRLERR_OK)
            connected = true;
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Passes empty strings for both the hardware device and the ini path.
    /// </summary>
    public bool Connect(ConnectionType contype)
    {
        return Connect(contype, "", "");
    }


    /// <summary>
    /// Marks the instance as disconnected before the native call, so connected is false even when
    /// the disconnect fails. The handle field keeps its old value.
    /// </summary>
    public bool Disconnect()
    {
        connected = false;
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcDisconnect264(handle);
        }
        else
        {
            ErrorCode = rcDisconnect2(handle);
        }
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }


    /// <summary>
    /// Starts device enumeration on this handle with a 500-byte name buffer and that length. On any
    /// failure, including the end code, devname is "__error__" rather than a real name, so callers
    /// must check the return value.
    /// </summary>
    public bool GetFirstDeviceName(out string devname)
    {
        byte[] bdevname = new byte[500];
        
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetFirstDeviceName264(handle, bdevname, 500);
        }
        else
        {
            ErrorCode = rcGetFirstDeviceName2(handle, bdevname, 500);
        }
        // The buffer is decoded only on success, so it is never read when the native side reported
        // an error.
        if (ErrorCode == RMTCTRLERR_OK) devname = ByteStr2Str(bdevname);
        else devname = "__error__";
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Takes only the handle, so it continues the enumeration begun by GetFirstDeviceName on this
    /// handle; GetDevices stops calling it once it returns anything other than OK.
    /// </summary>
    public bool GetNextDeviceName(out string devname)
    {
        byte[] bdevname = new byte[500];
                
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetNextDeviceName264(handle, bdevname, 500);
        }
        else
        {
            ErrorCode = rcGetNextDeviceName2(handle, bdevname, 500);
        }
        if (ErrorCode == RMTCTRLERR_OK) devname = ByteStr2Str(bdevname);
        else devname = "__error__";

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Collects every device name with one first call and repeated next calls. Example: names A and
    /// B followed by the end code give the list [A, B] and true. If the first call fails, even with
    /// the end code, the list stays empty and false is returned; any other error partway through
    /// returns false along with the names read so far.
    /// </summary>
    public bool GetDevices(out  List<string> slist)
    {
        string s;

        slist = new List <string>() ;
        // The out variable s is reused on every call, and on failure it holds "__error__", which
        // is why it is added only inside the success branches.
        if (GetFirstDeviceName(out s))
        {
            slist.Add(s);
            while (GetNextDeviceName(out s))
            {
                slist.Add(s);
            }
            // Only the end-of-list code is turned into success; any other code that stopped the
            // loop stays in ErrorCode.
            if (ErrorCode == RMTCTRLERR_NOMOREDATA) ErrorCode = RMTCTRLERR_OK;
        }
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }
    
    
    /// <summary>
    /// Starts register enumeration for one device, using the same buffer sizes and "__error__"
    /// convention as the device enumeration.
    /// </summary>
    public bool GetFirstRegisterName(string device, out string regname)
    {
        byte[] bdevice = new byte[500];
        byte[] bregname = new byte[500];


        Str2ByteStr(device, bdevice);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetFirstRegisterName264(handle, bdevice, bregname, 500);
        }
        else
        {
            ErrorCode = rcGetFirstRegisterName2(handle, bdevice, bregname, 500);
        }
        if (ErrorCode == RMTCTRLERR_OK) regname = ByteStr2Str(bregname);
        else regname = "__error__";

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// No device name is passed, only the handle, so this continues the list begun by the last
    /// GetFirstRegisterName on this handle.
    /// </summary>
    public bool GetNextRegisterName(out string regname)
    {
        byte[] bregname = new byte[500];
        
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetNextRegisterName264(handle, bregname, 500);
        }
        else
        {
            ErrorCode = rcGetNextRegisterName2(handle, bregname, 500);
        }
        if (ErrorCode == RMTCTRLERR_OK) regname = ByteStr2Str(bregname);
        else regname = "__error__";
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Follows the same pattern as GetDevices for the registers of one device: an empty list and
    /// false if the first call fails, and true when the loop ends on the end code.
    /// </summary>
    public bool GetRegisters (string device, out List<string> slist)
    {
        string s;

        slist = new List<string>();
        if (GetFirstRegisterName(device,out s))
        {
            slist.Add(s);
            while (GetNextRegisterName(out s))
            {
                slist.Add(s);
            }
            if (ErrorCode == RMTCTRLERR_NOMOREDATA) ErrorCode = RMTCTRLERR_OK;
        }
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }



    /// <summary>
    /// Reads a register as a double. timeout is passed unchanged to the native call, which also
    /// writes a timestamp; value and timestamp are whatever the native out arguments hold.
    /// </summary>
    public bool Get(string device, string register, out double value, Int32 timeout, out Int32 timestamp)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegAsDouble264(handle, bdevice, bregister, out value, timeout, out timestamp);
        }
        else
        {
            ErrorCode = rcGetRegAsDouble2(handle, bdevice, bregister, out value, timeout, out timestamp);
        }
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }
    /// <summary>
    /// Same as the full overload, but the timestamp is discarded.
    /// </summary>
    public bool Get(string device, string register, out double value, Int32 timeout)
    {
        Int32 timestamp;
        return (Get(device, register, out value, timeout, out timestamp));
    }

    /// <summary>
    /// Uses a timeout of 50 and discards the timestamp.
    /// </summary>
    public bool Get(string device, string register, out double value)
    {
        Int32 timestamp;
        return (Get(device, register, out value, 50, out timestamp));
    }



    /// <summary>
    /// String form of Get: the native side fills a 500-byte buffer, which is passed along with the
    /// length 500, and value becomes "__error__" on failure.
    /// </summary>
    public bool Get(string device, string register, out string value, Int32 timeout, out Int32 timestamp)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bvalue = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegAsString264(handle, bdevice, bregister, bvalue, 500, timeout, out timestamp);
        }
        else
        {
            ErrorCode = rcGetRegAsString2(handle, bdevice, bregister, bvalue, 500, timeout, out timestamp);
        }
        if (ErrorCode == RMTCTRLERR_OK) value = ByteStr2Str(bvalue);
        else value = "__error__";
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }
    public bool Get(string device, string register, out string value, Int32 timeout)
    {
        Int32 timestamp;
        return (Get(device, register, out value, timeout, out timestamp));
    }

    public bool Get(string device, string register, out string value)
    {
        Int32 timestamp;
        return (Get(device, register, out value, 50, out timestamp));
    }

    /// <summary>
    /// Asks whether a register can be written; the native Int32 maps 0 to false and any other value
    /// to true.
    /// </summary>
    public bool IsWriteable(string device, string register, out bool iswriteable)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        Int32 writeable;

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcIsRegisterWriteable264(handle, bdevice, bregister, out writeable);
        }
        else
        {
            ErrorCode = rcIsRegisterWriteable2(handle, bdevice, bregister, out writeable);
        }
        iswriteable = (writeable != 0);

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Same as IsWriteable, but for the non-volatile flag: any nonzero value means true.
    /// </summary>
    public bool IsNV(string device, string register, out bool isnv)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        Int32 nv;

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcIsRegisterNV264(handle, bdevice, bregister, out nv);
        }
        else
        {
            ErrorCode = rcIsRegisterNV2(handle, bdevice, bregister, out nv);
        }
        isnv = (nv != 0);

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Starts the list of allowed values for a register. Only ErrorCode is assigned here;
    /// ErrorString is not updated and keeps the text from an earlier call.
    /// </summary>
    public bool GetFirstAllowedValue(string device, string register, out string value)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bvalue = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegFirstEnumValue264(handle, bdevice, bregister, bvalue, 500);
        }
        else
        {
            ErrorCode = rcGetRegFirstEnumValue2(handle, bdevice, bregister, bvalue, 500);
        }
        if (ErrorCode == RMTCTRLERR_OK) value = ByteStr2Str(bvalue);
        else value = "__error__";
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Gets the next allowed value; unlike the register list, device and register are passed again
    /// on every call. As in GetFirstAllowedValue, ErrorString is not updated.
    /// </summary>
    public bool GetNextAllowedValue(string device, string register, out string value)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bvalue = new byte[500];
        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegNextEnumValue264(handle, bdevice, bregister, bvalue, 500);
        }
        else
        {
            ErrorCode = rcGetRegNextEnumValue2(handle, bdevice, bregister, bvalue, 500);
        }
        if (ErrorCode == RMTCTRLERR_OK) value = ByteStr2Str(bvalue);
        else value = "__error__";
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Collects all allowed values by calling the native first/next functions directly rather than
    /// through the two methods above, and updates ErrorString at the end. Example: values x and y
    /// followed by the end code give [x, y] and true; an error on the first call gives an empty
    /// list and false.
    /// </summary>
    public bool GetValues(string device, string register, out List<string> slist)
    {
        slist = new List<string>();
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bvalue = new byte[500];
        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegFirstEnumValue264(handle, bdevice, bregister, bvalue, 500);
        }
        else
        {
            ErrorCode = rcGetRegFirstEnumValue2(handle, bdevice, bregister, bvalue, 500);
        }
        // A failing first call skips the loop entirely, so the list stays empty and the failure
        // code is kept.
        if (ErrorCode == RMTCTRLERR_OK)
        {
            slist.Add(ByteStr2Str(bvalue));
            // The same buffers are reused for each next call; ByteStr2Str reads only up to the
            // first zero byte, so a shorter value does not pick up leftovers of a longer one, as
            // long as the native side writes its terminator.
            do
            {
                if (IntPtr.Size > 4)
                {
                    ErrorCode = rcGetRegNextEnumValue264(handle, bdevice, bregister, bvalue, 500);
                }
                else
                {
                    ErrorCode = rcGetRegNextEnumValue2(handle, bdevice, bregister, bvalue, 500);
                }
                if (ErrorCode == RMTCTRLERR_OK)
                {
                    slist.Add(ByteStr2Str(bvalue));
                }
            }
            while (ErrorCode == RMTCTRLERR_OK);

            // After the loop, ErrorCode holds the code that stopped it; only the end-of-list code
            // counts as success.
            if (ErrorCode == RMTCTRLERR_NOMOREDATA) ErrorCode = RMTCTRLERR_OK;
        }
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Writes a double to a register. The bool forcelimits becomes 1 or 0 for the native call, and
    /// what that flag does is decided on the native side.
    /// </summary>
    public bool Set(string device, string register, double value, bool forcelimits)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        Int32 iforce;

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        // The native signature takes an Int32 flag rather than a bool.
        if (forcelimits) iforce = 1; else iforce = 0;
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcSetRegFromDoubleA264(handle, bdevice, bregister, value, iforce);
        }
        else
        {
            ErrorCode = rcSetRegFromDoubleA2(handle, bdevice, bregister, value, iforce);
        }

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }
    /// <summary>
    /// Same as the four-argument Set with forcelimits set to false.
    /// </summary>
    public bool Set(string device, string register, double value)
    {
        return (Set(device, register, value, false));
    }

    /// <summary>
    /// Writes the value through the separate non-volatile native call, which takes no forcelimits
    /// flag.
    /// </summary>
    public bool SetNV(string device, string register, double value)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcSetRegNVFromDouble264(handle, bdevice, bregister, value);
        }
        else
        {
            ErrorCode = rcSetRegNVFromDouble2(handle, bdevice, bregister, value);
        }

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// String form of Set; value is converted like the names, so it is limited to 499 characters.
    /// </summary>
    public bool Set(string device, string register, string value, bool forcelimits)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bvalue = new byte[500];
        Int32 iforce;

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        Str2ByteStr(value, bvalue);
        if (forcelimits) iforce = 1; else iforce = 0;
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcSetRegFromStringA264(handle, bdevice, bregister, bvalue, iforce);
        }
        else
        {
            ErrorCode = rcSetRegFromStringA2(handle, bdevice, bregister, bvalue, iforce);
        }

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }
    public bool Set(string device, string register, string value)
    {
        return (Set(device, register, value, false));
    }

    /// <summary>
    /// String form of SetNV, with the same 499-character limit on value.
    /// </summary>
    public bool SetNV(string device, string register, string value)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bvalue = new byte[500];
        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        Str2ByteStr(value, bvalue);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcSetRegNVFromString264(handle, bdevice, bregister, bvalue);
        }
        else
        {
            ErrorCode = rcSetRegNVFromString2(handle, bdevice, bregister, bvalue);
        }

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Starts logging for one register; logmemsize is passed as the native queue size.
    /// </summary>
    public bool StartLog(string device, string register, Int32 logmemsize)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcLogRegStart264(handle, bdevice, bregister, logmemsize);
        }
        else
        {
            ErrorCode = rcLogRegStart2(handle, bdevice, bregister, logmemsize);
        }

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }
    /// <summary>
    /// Uses a queue size of 100000.
    /// </summary>
    public bool StartLog(string device, string register)
    {
        return (StartLog(device, register, 100000));
    }

    /// <summary>
    /// Stops logging for the given register on this handle.
    /// </summary>
    public bool StopLog(string device, string register)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcLogRegStop264(handle, bdevice, bregister);
        }
        else
        {
            ErrorCode = rcLogRegStop2(handle, bdevice, bregister);
        }

        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

    /// <summary>
    /// Takes one entry from the register's log as a double along with its timestamp; when false
    /// comes back, ErrorCode tells which log-related code the native side returned.
    /// </summary>
    public bool GetLog(string device, string register, out double value, out Int32 timestamp)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegFromLogAsDouble264(handle, bdevice, bregister ,out value, out timestamp);
        }
        else
        {
            ErrorCode = rcGetRegFromLogAsDouble2(handle, bdevice, bregister, out value, out timestamp);
        }
        SetErrorString();

        return (ErrorCode == RMTCTRLERR_OK);
    }
    /// <summary>
    /// Same as the full overload, but the timestamp is discarded.
    /// </summary>
    public bool GetLog(string device, string register, out double value)
    {
        Int32 timestamp;
        return (GetLog(device, register, out value, out timestamp));
    }

    /// <summary>
    /// String form of GetLog: a 500-byte buffer is used, and value becomes "__error__" on failure.
    /// </summary>
    public bool GetLog(string device, string register, out string value, out Int32 timestamp)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bvalue = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegFromLogAsString264(handle, bdevice, bregister, bvalue, 500, out timestamp);
        }
        else
        {
            ErrorCode = rcGetRegFromLogAsString2(handle, bdevice, bregister, bvalue, 500, out timestamp);
        }
        if (ErrorCode == RMTCTRLERR_OK) value = ByteStr2Str(bvalue);
        else value = "__error__";
        SetErrorString();

        return (ErrorCode == RMTCTRLERR_OK);
    }
    /// <summary>
    /// Same as the full overload, but the timestamp is discarded.
    /// </summary>
    public bool GetLog(string device, string register, out string value)
    {
        Int32 timestamp;
        return (GetLog(device, register, out value, out timestamp));
    }

    /// <summary>
    /// Reads a register's lower limit. SetErrorString runs inside each branch here rather than
    /// after them, which has the same effect.
    /// </summary>
    public bool GetMin(string device, string register, out double min)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegMinVal264(handle, bdevice, bregister, out min);
            SetErrorString();
        }
        else
        {
            ErrorCode = rcGetRegMinVal2(handle, bdevice, bregister, out min);
            SetErrorString();
        }
        return (ErrorCode == RMTCTRLERR_OK);

    }

    /// <summary>
    /// Upper-limit counterpart of GetMin, with the same structure.
    /// </summary>
    public bool GetMax(string device, string register, out double max)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegMaxVal264(handle, bdevice, bregister, out max);
            SetErrorString();
        }
        else
        {
            ErrorCode = rcGetRegMaxVal2(handle, bdevice, bregister, out max);
            SetErrorString();
        }
        return (ErrorCode == RMTCTRLERR_OK);

    }

    /// <summary>
    /// Makes two native calls in a row. ErrorCode and ErrorString hold the result of the first one
    /// when it fails, and of the second one otherwise.
    /// </summary>
    public bool GetMinMax(string device, string register, out double min, out double max)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        Int32 minerror;

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegMinVal264(handle, bdevice, bregister, out min);
            SetErrorString();
            // The first code is saved because the next native call overwrites ErrorCode.
            minerror = ErrorCode;
            ErrorCode = rcGetRegMaxVal264(handle, bdevice, bregister, out max);
            SetErrorString();
        }
        else
        {
            ErrorCode = rcGetRegMinVal2(handle, bdevice, bregister, out min);
            SetErrorString();
            minerror = ErrorCode;
            ErrorCode = rcGetRegMaxVal2(handle, bdevice, bregister, out max);
            SetErrorString();
        }
        // Example: the min call fails with RMTCTRLERR_NOSUCHREGISTER and the max call succeeds;
        // ErrorCode is restored to the min code, so the result is false. When the min call
        // succeeds, the max code decides the result.
        if (minerror != RMTCTRLERR_OK)
        {
            ErrorCode = minerror;
            SetErrorString();
        }
        return (ErrorCode == RMTCTRLERR_OK);

    }

    /// <summary>
    /// Formats both limits with "{0}", which uses the current culture, so 1.5 may come out as
    /// "1,5". The strings are built even when ok is false, from whatever the native calls left in
    /// dmin and dmax.
    /// </summary>
    public bool GetMinMax(string device, string register, out string min, out string max)
    {
        double dmin, dmax;

        bool ok = GetMinMax(device, register, out dmin, out dmax);
        min = String.Format ("{0}",dmin);
        max = String.Format ("{0}",dmax);
        return ok;
    }

    /// <summary>
    /// Reads a register's format string into a 500-byte buffer; on failure fmtstr is "__error__".
    /// </summary>
    public bool GetPrintfString(string device, string register, out string fmtstr)
    {
        byte[] bdevice = new byte[500];
        byte[] bregister = new byte[500];
        byte[] bfmtstr = new byte[500];

        Str2ByteStr(device, bdevice);
        Str2ByteStr(register, bregister);
        if (IntPtr.Size > 4)
        {
            ErrorCode = rcGetRegFmtString264(handle, bdevice, bregister, bfmtstr, 500);
        }
        else
        {
            ErrorCode = rcGetRegFmtString2(handle, bdevice, bregister, bfmtstr, 500);
        }
        if (ErrorCode == RMTCTRLERR_OK) fmtstr = ByteStr2Str(bfmtstr);
        else fmtstr = "__error__";
        SetErrorString();
        return (ErrorCode == RMTCTRLERR_OK);
    }

}

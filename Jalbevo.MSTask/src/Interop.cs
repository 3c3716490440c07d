/*
 * Declares managed views of the Windows Task Scheduler COM interfaces and the native structures
 * they pass, so managed code can enumerate, activate, create, edit and delete scheduled tasks and
 * their triggers. An ITaskScheduler yields task names through IEnumWorkItems and task objects
 * through Activate or NewWorkItem. Each ITask reaches its ITaskTrigger objects by index, and each
 * trigger reads and writes a TaskTrigger struct. IProvideTaskPage returns native property page
 * handles that a PROPSHEETHEADER can carry to comctl32.PropertySheetW. Every interface is
 * IUnknown-based, so the order of methods in each declaration fixes the vtable slot each one
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalbevo.MSTask
{
    /// <summary>
    /// Field order and widths must match the native header. dwSize should hold Marshal.SizeOf of
    /// this struct before the call, and phpage points to a native array of nPages page handles,
    /// such as those returned by IProvideTaskPage.GetPage.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PROPSHEETHEADER
    {
        [MarshalAs(UnmanagedType.U4)]
        public int dwSize;
        [MarshalAs(UnmanagedType.U4)]
        public uint dwFlags;
        public IntPtr hwndParent;
        public IntPtr hInstance;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pszIcon;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pszCaption;
        [MarshalAs(UnmanagedType.U4)]
        public uint nPages;
        [MarshalAs(UnmanagedType.U4)]
        public uint nStartPage;
        public IntPtr phpage;
        public IntPtr pfnCallback;
    }

    /// <summary>
    /// For methods without PreserveSig, the runtime checks the HRESULT and throws COMException on
    /// failure. It also turns the final native out parameter into the declared return value, as
    /// with GetTriggerCount.
    /// </summary>
    [ComImport,
    Guid("a6b952f0-a4b1-11d0-997d-00aa006887ec"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScheduledWorkItem
    {
        //  Trigger/schedule methods
        void CreateTrigger(out short piNewTrigger,
            [MarshalAs(UnmanagedType.Interface)] out ITaskTrigger ppTrigger);
        void DeleteTrigger(short iTrigger);
        short GetTriggerCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ITaskTrigger GetTrigger(short iTrigger);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetTriggerString(short iTrigger);


        //  WorkItem methods
        void GetRunTimes([MarshalAs(UnmanagedType.LPStruct)] DateTime pstBegin,
            [MarshalAs(UnmanagedType.LPStruct)] DateTime pstEnd, ref short pCount,
            ref System.IntPtr rgstTaskTimes);
        void GetNextRunTime(
            ref DateTime pstNextRun);
        void SetIdleWait(short wIdleMinutes, short wDeadlineMinutes);
        void GetIdleWait(out short pwIdleMinutes, out short pwDeadlineMinutes);
        void Run();
        void Terminate();

        /// <summary>
        /// The HRESULT comes back as a plain int, so the caller inspects the result code itself
        /// instead of catching an exception.
        /// </summary>
        [PreserveSig]
        int EditWorkItem(IntPtr hParent, 
            int dwReserved);

        // I don't know how to handle SYSTEMTIME directly, I use DateTime
        // just as a workaround
        DateTime GetMostRecentRunTime();
        int GetStatus();
        int GetExitCode();

        void SetComment([MarshalAs(UnmanagedType.LPWStr)] string pwszComment);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetComment();
        void SetCreator([MarshalAs(UnmanagedType.LPWStr)] string pwszCreator);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetCreator();
        /// <summary>
        /// cbData is passed as given rather than taken from rgbData, so it must not exceed
        /// rgbData.Length; LPArray sends only a pointer to the first byte.
        /// </summary>
        void SetWorkItemData(short cbData, [MarshalAs(UnmanagedType.LPArray)] byte[] rgbData);
        /// <summary>
        /// prgbData receives a native buffer of pcbData bytes that the marshaller neither copies
        /// nor releases, so the caller copies it out with Marshal.Copy and then frees it.
        /// </summary>
        void GetWorkItemData(out short pcbData, out IntPtr prgbData);
        void SetErrorRetryCount(short wRetryCount);
        short GetErrorRetryCount();
        void SetErrorRetryInterval(short wRetryInterval);
        short GetErrorRetryInterval();
        void SetFlags(int dwFlags);
        int GetFlags();

        void SetAccountInformation([MarshalAs(UnmanagedType.LPWStr)] string pwszAccountName,
            [MarshalAs(UnmanagedType.LPWStr)] string pwszPassword);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetAccountInformation();
    }

    /// <summary>
    /// COM interop does not inherit vtable slots from a base interface, so every IScheduledWorkItem
    /// method is redeclared with new, in the same order, before the ITask-specific methods.
    /// Dropping or reordering one shifts every later call to the wrong slot.
    /// </summary>
    [ComImport,
    Guid("148BD524-A2AB-11CE-B11F-00AA00530503"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITask : IScheduledWorkItem
    {
        #region From IScheduledWorkItem

        new void CreateTrigger(out short piNewTrigger,
            [MarshalAs(UnmanagedType.Interface)] out ITaskTrigger ppTrigger);
        new void DeleteTrigger(short iTrigger);
        new short GetTriggerCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        new ITaskTrigger GetTrigger(short iTrigger);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        new string GetTriggerString(short iTrigger);
        new void GetRunTimes([MarshalAs(UnmanagedType.LPStruct)] DateTime pstBegin, 
            [MarshalAs(UnmanagedType.LPStruct)] DateTime pstEnd, ref short pCount, 
            ref System.IntPtr rgstTaskTimes);

        new void GetNextRunTime(
            ref DateTime pstNextRun);
        new void SetIdleWait(short wIdleMinutes, short wDeadlineMinutes);
        new void GetIdleWait(out short pwIdleMinutes, out short pwDeadlineMinutes);
        new void Run();
        new void Terminate();

        [PreserveSig]
        new int EditWorkItem(IntPtr hParent, 
            int dwReserved); 

        new DateTime GetMostRecentRunTime();
        new int GetStatus();
        new int GetExitCode();

        new void SetComment([MarshalAs(UnmanagedType.LPWStr)] string pwszComment);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        new string GetComment();
        new void SetCreator([MarshalAs(UnmanagedType.LPWStr)] string pwszCreator);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        new string GetCreator();
        new void SetWorkItemData(short cbData, [MarshalAs(UnmanagedType.LPArray)] byte[] rgbData);
        new void GetWorkItemData(out short pcbData, out IntPtr prgbData);
        new void SetErrorRetryCount(short wRetryCount);
        new short GetErrorRetryCount();
        new void SetErrorRetryInterval(short wRetryInterval);
        new short GetErrorRetryInterval();
        new void SetFlags(int dwFlags);
        new int GetFlags();

        new void SetAccountInformation([MarshalAs(UnmanagedType.LPWStr)] string pwszAccountName,
            [MarshalAs(UnmanagedType.LPWStr)] string pwszPassword);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        new string GetAccountInformation();
        #endregion

        void SetApplicationName([MarshalAs(UnmanagedType.LPWStr)] string pwszApplicationName);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetApplicationName();
        void SetParameters([MarshalAs(UnmanagedType.LPWStr)] string pwszParameters);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetParameters();
        void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pwszWorkingDirectory);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetWorkingDirectory();
        void SetPriority([MarshalAs(UnmanagedType.U4)] uint dwPriority);
        [return: MarshalAs(UnmanagedType.U4)]
        uint GetPriority();
        void SetTaskFlags([MarshalAs(UnmanagedType.U4)] uint dwFlags);
        [return: MarshalAs(UnmanagedType.U4)]
        uint GetTaskFlags();
        void SetMaxRunTime([MarshalAs(UnmanagedType.U4)] uint dwMaxRunTimeMS);
        [return: MarshalAs(UnmanagedType.U4)]
        uint GetMaxRunTime();
    }

    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    GuidAttribute("148BD527-A2AB-11CE-B11F-00AA00530503")]
    public interface ITaskScheduler
    {
        void SetTargetComputer(
            [MarshalAs(UnmanagedType.LPWStr)] 
            string pwszComputer);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetTargetComputer();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumWorkItems Enum();
        /// <summary>
        /// riid is marshalled as a pointer to the GUID; passing typeof(ITask).GUID makes the
        /// returned pointer usable as the declared ITask.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITask Activate([MarshalAs(UnmanagedType.LPWStr), In]string pwszName, 
            [MarshalAs(UnmanagedType.LPStruct), In] Guid riid);

        void Delete([MarshalAs(UnmanagedType.LPWStr)] string pwszName);

        /// <summary>
        /// The result is typed as object, so the caller casts it to the interface named by riid
        /// before use. AddWorkItem accepts such an object back under a name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object NewWorkItem(
            [MarshalAs(UnmanagedType.LPWStr)] string pwszTaskName,
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid rclsid,
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid );

        void AddWorkItem([MarshalAs(UnmanagedType.LPWStr)] string pwszTaskName,
            [MarshalAs(UnmanagedType.Interface)] object pWorkItem);

        /// <summary>
        /// Success and failure codes both arrive as the int result, so the caller compares them
        /// rather than catching exceptions.
        /// </summary>
        [PreserveSig]
        int IsOfType([MarshalAs(UnmanagedType.LPWStr)]string pwszName, Guid riid);
    }


    [ComImport, GuidAttribute("148BD528-A2AB-11CE-B11F-00AA00530503"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumWorkItems
    {
        /// <summary>
        /// Next can succeed with fewer than celt names, which only the raw HRESULT and pceltFetched
        /// reveal. rgpwszNames points to a native array of pceltFetched string pointers, and the
        /// caller reads each one with Marshal.PtrToStringUni and frees the strings and the array.
        /// </summary>
        [PreserveSig] // preserve Sig because return type is HRESULT
        int Next(uint celt, 
            out IntPtr rgpwszNames,
            out uint pceltFetched);

        void Skip(uint celt);
        void Reset();
        IEnumWorkItems Clone();
    }

    [ComImport,
    Guid("4086658a-cbbb-11cf-b604-00c04fd8d565"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProvideTaskPage
    {
        /// <summary>
        /// tpType selects one of the TASKPAGE values and fPersistChanges is marshalled as a 4-byte
        /// BOOL. The returned IntPtr is a native property page handle.
        /// </summary>
        IntPtr GetPage(
            TASKPAGE tpType, bool fPersistChanges);
    }

    public enum TASKPAGE: int
    {
        TASK=0,
        SCHEDULE=1,
        SETTINGS=2
    }

    [ComImport, 
     Guid("148BD52B-A2AB-11CE-B11F-00AA00530503"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITaskTrigger
    {
        /// <summary>
        /// The struct travels by reference, so cbTriggerSize must already equal
        /// Marshal.SizeOf(typeof(TaskTrigger)) when SetTrigger is called.
        /// </summary>
        void SetTrigger( ref TaskTrigger pTrigger);
        TaskTrigger GetTrigger();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetTriggerString();
    }

    /// <summary>
    /// The members take implicit values 0 through 7 in declaration order, and these numbers are
    /// what the native trigger receives. Inserting a member renumbers every later one.
    /// </summary>
    public enum TaskTriggerType : int
    {
        Once,
        Daily,
        Weekly,
        MonthlyDate,
        MonthlyDOW,
        OnIdle,
        AtSystemStart,
        AtLogon
    }

    /// <summary>
    /// The default sequential layout mirrors the native trigger record field by field, so adding,
    /// removing or reordering a field misaligns every field after it.
    /// </summary>
    public struct TaskTrigger
    {
        public short cbTriggerSize;      
        public short Reserved1;
        public short wBeginYear;
        public short wBeginMonth;
        public short wBeginDay;
        public short wEndYear;  
        public short wEndMonth;
        public short wEndDay;
        public short wStartHour;
        public short wStartMinute;
        public int MinutesDuration;   
        public int MinutesInterval;
        public int rgFlags;
        public TaskTriggerType TriggerType;

        /// <summary>
        /// How configField1 to configField3 are read depends on TriggerType.
        /// </summary>
        public short configField1, configField2, configField3,Reserved2;
        public short wRandomMinutesInterval;
    }

    /// <summary>
    /// There are three pointer-sized fields in sequence, so the struct spans 3 × IntPtr.Size bytes:
    /// 12 in a 32-bit process and 24 in a 64-bit one.
    /// </summary>
    public struct xxx
    {
        public IntPtr ptr1, ptr2, ptr3;
    }
}

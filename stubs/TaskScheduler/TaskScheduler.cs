// Stand-in for the Windows Task Scheduler's COM classes (there is no Task Scheduler and no COM
// here): managed classes implementing the interfaces declared in Jalbevo.MSTask. Each task is a
// plain text file "<name>.job" in the folder named by the environment variable
// TASK_SCHEDULER_FOLDER, holding its application, working directory, comment and each trigger's
// type and begin date. Members that nothing calls throw NotImplementedException.
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalbevo.MSTask
{
    public class CTaskScheduler : ITaskScheduler
    {
        private static string TaskFile(string name)
        {
            return Path.Combine(Environment.GetEnvironmentVariable("TASK_SCHEDULER_FOLDER"), name + ".job");
        }

        public ITask Activate(string pwszName, Guid riid)
        {
            string file = TaskFile(pwszName);
            if (!File.Exists(file))
                throw new FileNotFoundException("The task " + pwszName + " does not exist", file);
            return CTask.Load(file);
        }

        public void Delete(string pwszName)
        {
            string file = TaskFile(pwszName);
            if (!File.Exists(file))
                throw new FileNotFoundException("The task " + pwszName + " does not exist", file);
            File.Delete(file);
        }

        public void AddWorkItem(string pwszTaskName, object pWorkItem)
        {
            string file = TaskFile(pwszTaskName);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            ((CTask)pWorkItem).Save(file);
        }

        public void SetTargetComputer(string pwszComputer) { throw new NotImplementedException(); }
        public string GetTargetComputer() { throw new NotImplementedException(); }
        public IEnumWorkItems Enum() { throw new NotImplementedException(); }
        public object NewWorkItem(string pwszTaskName, Guid rclsid, Guid riid) { throw new NotImplementedException(); }
        public int IsOfType(string pwszName, Guid riid) { throw new NotImplementedException(); }
    }

    public class CTaskTrigger : ITaskTrigger
    {
        internal TaskTrigger Trigger;

        public void SetTrigger(ref TaskTrigger pTrigger)
        {
            Trigger = pTrigger;
        }

        public TaskTrigger GetTrigger() { throw new NotImplementedException(); }
        public string GetTriggerString() { throw new NotImplementedException(); }
    }

    public class CTask : ITask
    {
        private string _applicationName, _workingDirectory, _comment;
        private readonly List<CTaskTrigger> _triggers = new List<CTaskTrigger>();

        public void CreateTrigger(out short piNewTrigger, out ITaskTrigger ppTrigger)
        {
            CTaskTrigger trigger = new CTaskTrigger();
            _triggers.Add(trigger);
            piNewTrigger = (short)(_triggers.Count - 1);
            ppTrigger = trigger;
        }

        public void SetApplicationName(string pwszApplicationName) { _applicationName = pwszApplicationName; }
        public void SetWorkingDirectory(string pwszWorkingDirectory) { _workingDirectory = pwszWorkingDirectory; }
        public void SetComment(string pwszComment) { _comment = pwszComment; }

        internal void Save(string file)
        {
            List<string> lines = new List<string>();
            lines.Add("ApplicationName=" + _applicationName);
            lines.Add("WorkingDirectory=" + _workingDirectory);
            lines.Add("Comment=" + _comment);
            foreach (CTaskTrigger trigger in _triggers)
            {
                TaskTrigger t = trigger.Trigger;
                // Each trigger keeps only its type and begin date. Begin time, end date, interval
                // and flags are lost, unlike the real Task Scheduler, which keeps every field of a
                // task's triggers.
                lines.Add(string.Format("Trigger={0} {1:0000}-{2:00}-{3:00}", t.TriggerType, t.wBeginYear, t.wBeginMonth, t.wBeginDay));
            }
            File.WriteAllLines(file, lines.ToArray());
        }

        internal static CTask Load(string file)
        {
            CTask task = new CTask();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] pair = line.Split(new char[] { '=' }, 2);
                if (pair[0] == "ApplicationName") task._applicationName = pair[1];
                else if (pair[0] == "WorkingDirectory") task._workingDirectory = pair[1];
                else if (pair[0] == "Comment") task._comment = pair[1];
                else if (pair[0] == "Trigger")
                {
                    string[] parts = pair[1].Split(' ', '-');
                    CTaskTrigger trigger = new CTaskTrigger();
                    trigger.Trigger.TriggerType = (TaskTriggerType)System.Enum.Parse(typeof(TaskTriggerType), parts[0]);
                    trigger.Trigger.wBeginYear = short.Parse(parts[1]);
                    trigger.Trigger.wBeginMonth = short.Parse(parts[2]);
                    trigger.Trigger.wBeginDay = short.Parse(parts[3]);
                    task._triggers.Add(trigger);
                }
            }
            return task;
        }

        public void DeleteTrigger(short iTrigger) { throw new NotImplementedException(); }
        public short GetTriggerCount() { throw new NotImplementedException(); }
        public ITaskTrigger GetTrigger(short iTrigger) { throw new NotImplementedException(); }
        public string GetTriggerString(short iTrigger) { throw new NotImplementedException(); }
        public void GetRunTimes(DateTime pstBegin, DateTime pstEnd, ref short pCount, ref IntPtr rgstTaskTimes) { throw new NotImplementedException(); }
        public void GetNextRunTime(ref DateTime pstNextRun) { throw new NotImplementedException(); }
        public void SetIdleWait(short wIdleMinutes, short wDeadlineMinutes) { throw new NotImplementedException(); }
        public void GetIdleWait(out short pwIdleMinutes, out short pwDeadlineMinutes) { throw new NotImplementedException(); }
        public void Run() { throw new NotImplementedException(); }
        public void Terminate() { throw new NotImplementedException(); }
        public int EditWorkItem(IntPtr hParent, int dwReserved) { throw new NotImplementedException(); }
        public DateTime GetMostRecentRunTime() { throw new NotImplementedException(); }
        public int GetStatus() { throw new NotImplementedException(); }
        public int GetExitCode() { throw new NotImplementedException(); }
        public string GetComment() { throw new NotImplementedException(); }
        public void SetCreator(string pwszCreator) { throw new NotImplementedException(); }
        public string GetCreator() { throw new NotImplementedException(); }
        public void SetWorkItemData(short cbData, byte[] rgbData) { throw new NotImplementedException(); }
        public void GetWorkItemData(out short pcbData, out IntPtr prgbData) { throw new NotImplementedException(); }
        public void SetErrorRetryCount(short wRetryCount) { throw new NotImplementedException(); }
        public short GetErrorRetryCount() { throw new NotImplementedException(); }
        public void SetErrorRetryInterval(short wRetryInterval) { throw new NotImplementedException(); }
        public short GetErrorRetryInterval() { throw new NotImplementedException(); }
        public void SetFlags(int dwFlags) { throw new NotImplementedException(); }
        public int GetFlags() { throw new NotImplementedException(); }
        public void SetAccountInformation(string pwszAccountName, string pwszPassword) { throw new NotImplementedException(); }
        public string GetAccountInformation() { throw new NotImplementedException(); }
        public string GetApplicationName() { throw new NotImplementedException(); }
        public void SetParameters(string pwszParameters) { throw new NotImplementedException(); }
        public string GetParameters() { throw new NotImplementedException(); }
        public string GetWorkingDirectory() { throw new NotImplementedException(); }
        public void SetPriority(uint dwPriority) { throw new NotImplementedException(); }
        public uint GetPriority() { throw new NotImplementedException(); }
        public void SetTaskFlags(uint dwFlags) { throw new NotImplementedException(); }
        public uint GetTaskFlags() { throw new NotImplementedException(); }
        public void SetMaxRunTime(uint dwMaxRunTimeMS) { throw new NotImplementedException(); }
        public uint GetMaxRunTime() { throw new NotImplementedException(); }
    }
}

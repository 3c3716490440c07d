/*
 * Installer hook that, on install, looks up a scheduled task by a fixed name and only when that
 * lookup throws FileNotFoundException builds one that runs autoupdate.exe daily from the install
 * date; an existing task is left unchanged. Uninstall deletes the task by the same name and logs
 * any failure instead of rethrowing it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Jalbevo.MSTask;


namespace InstallSupport
{
	/// <summary>
	/// Registers the scheduled database auto update task on install and removes it on uninstall.
	/// </summary>
	[RunInstaller(true)]
	public class InstallerSupport : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Shared key between Install and Uninstall; changing it would leave tasks registered under
		/// the old name undeleted.
		/// </summary>
		private const string TaskName = "GeoBlock Update";
		
		public InstallerSupport()
		{
		}

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			
			Jalbevo.MSTask.ITaskScheduler scheduler = (Jalbevo.MSTask.ITaskScheduler) new Jalbevo.MSTask.CTaskScheduler();
			
			Jalbevo.MSTask.ITask task = null;
			try 
			{
				// Only FileNotFoundException is read as "task absent"; any other exception
				// propagates and fails the install.
				task = scheduler.Activate(TaskName, typeof (Jalbevo.MSTask.ITask).GUID);
			}
			catch (System.IO.FileNotFoundException)
			{
				// Create new task
				task = (Jalbevo.MSTask.ITask) new Jalbevo.MSTask.CTask();
				// Directory of this installer assembly, so the task points at autoupdate.exe
				// installed beside it.
				string execPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				
				task.SetApplicationName(System.IO.Path.Combine(execPath, "autoupdate.exe"));
				task.SetWorkingDirectory(execPath);
				task.SetComment("Jalbevo GeoBlock database auto update task");
				
				Jalbevo.MSTask.ITaskTrigger trigger = null; 
				short pIndex = 0;
				task.CreateTrigger(out pIndex, out trigger);
				
				Jalbevo.MSTask.TaskTrigger triggerStruct = new Jalbevo.MSTask.TaskTrigger();
				triggerStruct.cbTriggerSize = 48;
				triggerStruct.configField1 = 0x0F;
				triggerStruct.TriggerType = TaskTriggerType.Daily;
				// Start date comes from the local clock at install time.
				triggerStruct.wBeginDay = (short)DateTime.Now.Day;
				triggerStruct.wBeginMonth = (short)DateTime.Now.Month;
				triggerStruct.wBeginYear = (short)DateTime.Now.Year;
				
				trigger.SetTrigger(ref triggerStruct);
				
				// Nothing is registered until this call saves the configured task under TaskName.
				scheduler.AddWorkItem(TaskName, task);
			}
			
		
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			// Errors are logged to the install context so uninstall still completes.
			try 
			{
				Jalbevo.MSTask.ITaskScheduler scheduler = (Jalbevo.MSTask.ITaskScheduler) new Jalbevo.MSTask.CTaskScheduler();
				scheduler.Delete(TaskName);
			} 
			catch(Exception ex) 
			{
				Context.LogMessage(ex.Message);
			}
		}


	}
}

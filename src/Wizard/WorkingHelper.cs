/*
 * Lets code on any thread drive a WorkingForm. Each setter stores its value in a field, then
 * Invoke runs the form update on the main form's thread, where the form reads the value back
 * through the getter. Invoke waits for that update, so the field is always set before it is read.
 * The form exists only between construction and Dispose.
 */
using System;
using LANRONIX.Properties;
using LANRONIX.Tools;

namespace LANRONIX.Wizard
{
#pragma warning disable 1591
	class WorkingHelper : IDisposable
	{
		private string _workingInfo;
		private float _workingProgress;
		private WorkingForm _workingForm;

		private delegate void WorkingDelegate();

		public WorkingHelper()
		{
			Program.MainForm.Invoke(new WorkingDelegate(() => _workingForm = WorkingForm.Create(this)));
		}

		public void SetWorkingInfo(string text)
		{
			_workingInfo = text;
			Program.MainForm.Invoke(new WorkingDelegate(() => _workingForm.UpdateInfo()));
		}

		public string GetWorkingInfo() { return _workingInfo; }

		public void SetWorkingProgress(float progress)
		{
			_workingProgress = progress;
			Program.MainForm.Invoke(new WorkingDelegate(() => _workingForm.UpdateProgress()));
		}

		public float GetWorkingProgress() { return _workingProgress; }

		public void Dispose()
		{
			Program.MainForm.Invoke(new WorkingDelegate(() => _workingForm.Dispose()));
			_workingForm = null;
		}
	}
#pragma warning restore 1591
}

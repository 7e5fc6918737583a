/*
 * Sends one stored command through the canvas's COM port and shows two bytes of the reply.
 * ShowDialog fills the activity's program lines and hint from the dialog. Run parses the single
 * line as comma-separated bytes, sends it with Command.Synchronize and, on success, displays reply
 * bytes 2 and 3 in hex. The explicit interface members forward to the base properties.
 */
using System;
using System.Drawing;
using KondoRobot.Rcb4;
using KondoRobot.Rcb4.Activity;
using Extensions.Collections;
using Flowchart.Activity;
using System.Windows.Forms;
using KondoRobot.Rcb4.Dialogs;

namespace SetValue
{
	public class SetValue : ActivityBase, IActivity
	{		
		public SetValue()
		{}
		
		public string Description
		{
			get { return Properties.Resource.DescriptionText; }
		}
		public string Group
		{
			get {return "Advance";}
		}
		public string BaseName
		{
			get {return "SetValue";}
		}
		
		public object Clone()
		{
			return new SetValue();
		}
		
		public override ActivityBase Run()
		{			
			// Checked stays set while the command runs and is cleared before base.Run.
			Checked = true; 
			byte[] rcvBuf = new byte[5];
			var port = (MyCanvas.DataPack as Rcb4).ComPort;
			// Zero or several lines send nothing, but Run still continues to base.Run.
			if(ProgramCode.Count == 1)
			{
				ByteList bytes = new ByteList();
				bytes.CommaText = (string)ProgramCode[0];
				if(Command.Synchronize(port ,bytes.Bytes, ref rcvBuf ))
				{
					// Reply bytes 0x0A and 0xFF display as "0A FF".
					MessageBox.Show(string.Format("{0:X2} {1:X2}", rcvBuf[2],rcvBuf[3]),"SetValue");
				}
			}
			Checked = false;
			return base.Run ();
		}
			
		public new DialogResult ShowDialog()
		{
			SetValueDialog dlg = new SetValueDialog();
			dlg.Rcb4Settings = MyCanvas.DataPack as Rcb4;
			// Otherwise the dialog keeps its own default lines.
			if(this.ProgramCode.Count == 1)
			{
				dlg.ProgramCode.Clear();
				foreach (string line in this.ProgramCode)
				{
					dlg.ProgramCode.Add(line);
				}
			}
			
			DialogResult ret = dlg.ShowDialog();
			if(ret == DialogResult.OK)
			{
				// Cleared first so OK replaces every line; Cancel leaves code and hint unchanged.
				this.ProgramCode.Clear();
				foreach (string line in dlg.ProgramCode)
				{
					this.ProgramCode.Add(line);
				}
				Hint = dlg.Hint;
			}
			return ret;
		}
	
		#region IActivity member
		int IActivity.ImageIndex
		{
			get	{return ImageIndex;}
			set	{ImageIndex = value;}
		}
		Guid IActivity.GUID
		{
			get	{return GUID;}
			set	{GUID = value;}
		}
		string IActivity.Path
		{
			get	{return Path;}
			set	{Path = value;}
		}
		Point IActivity.Location
		{
			get	{return Location;}
			set	{Location = value;}
		}
		Size IActivity.Size
		{
			get	{return Size;}
			set	{Size = value;}
		}
		StringList IActivity.ProgramCode
		{
			get {return ProgramCode;}
			set {ProgramCode = value;}
		}
		string IActivity.Hint
		{
			get {return Hint;}
			set {Hint = value;}
		}
		#endregion
	}
}

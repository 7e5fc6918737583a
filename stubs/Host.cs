// Stand-in for the host editor and its libraries.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Extensions.Collections;
using Flowchart.Activity;

static class Host
{
	static void Main(string[] args)
	{
		var activity = (IActivity)System.Reflection.Assembly.LoadFrom(args[0]).CreateInstance(args[1]);
		Console.WriteLine("{0} {1}: {2}", activity.Group, activity.BaseName, activity.Description);
		var copy = (ActivityBase)activity.Clone();
		copy.MyCanvas = new Canvas { DataPack = new KondoRobot.Rcb4.Rcb4 { ComPort = new System.Net.Sockets.TcpClient(args[2], int.Parse(args[3])).GetStream() } };
		while (((IActivity)copy).ShowDialog() == DialogResult.OK)
		{
			copy.Run();
		}
	}
}

namespace Flowchart.Activity
{
	public interface IActivity : ICloneable
	{
		string Description { get; }
		string Group { get; }
		string BaseName { get; }
		int ImageIndex { get; set; }
		Guid GUID { get; set; }
		string Path { get; set; }
		Point Location { get; set; }
		Size Size { get; set; }
		StringList ProgramCode { get; set; }
		string Hint { get; set; }
		DialogResult ShowDialog();
	}

	public class Canvas
	{
		public object DataPack;
	}

	public class ActivityBase
	{
		public int ImageIndex;
		public Guid GUID;
		public string Path;
		public Point Location;
		public Size Size;
		public StringList ProgramCode = new StringList();
		public string Hint;
		public bool Checked;
		public Canvas MyCanvas;

		public virtual ActivityBase Run()
		{
			return null;
		}
	}
}

namespace Extensions.Collections
{
	public class StringList : System.Collections.ArrayList
	{
	}

	public class ByteList
	{
		public byte[] Bytes;

		public string CommaText
		{
			set { Bytes = Array.ConvertAll(value.Split(','), s => Convert.ToByte(s, 16)); }
		}
	}
}

namespace KondoRobot.Rcb4
{
	public class Rcb4
	{
		public Stream ComPort;
	}
}

namespace KondoRobot.Rcb4.Activity
{
	public static class Command
	{
		public static bool Synchronize(Stream port, byte[] snd, ref byte[] rcv)
		{
			int length = rcv.Length;
			port.Write(snd, 0, snd.Length);
			rcv = new BinaryReader(port).ReadBytes(length);
			return rcv.Length == length;
		}
	}
}

namespace KondoRobot.Rcb4.Dialogs
{
	public class SetValueDialog : Form
	{
		public Rcb4 Rcb4Settings;
		public StringList ProgramCode = new StringList();
		public string Hint;

		public SetValueDialog()
		{
			var code = new TextBox { Multiline = true };
			var hint = new TextBox { Top = 30 };
			var ok = new Button { Text = "OK", Top = 60, DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Cancel", Top = 60, Left = 90 };
			Controls.AddRange(new Control[] { code, hint, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			Shown += (s, e) => code.Lines = (string[])ProgramCode.ToArray(typeof(string));
			FormClosing += (s, e) =>
			{
				ProgramCode.Clear();
				ProgramCode.AddRange(code.Lines);
				Hint = hint.Text;
			};
		}
	}
}

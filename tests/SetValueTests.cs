/*
 * Tests a SetValue activity clone whose board port is a ten-byte memory stream. OnOpen starts a
 * timer that fires once the next dialog's message loop runs. It then applies an action to the
 * first open form and closes it, so ShowDialog and Run return without a user.
 */
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

[TestClass]
public class SetValueTests
{
	byte[] wire = new byte[10];
	SetValue.SetValue activity;

	public SetValueTests()
	{
		activity = (SetValue.SetValue)new SetValue.SetValue().Clone();
		activity.MyCanvas = new Flowchart.Activity.Canvas { DataPack = new KondoRobot.Rcb4.Rcb4 { ComPort = new System.IO.MemoryStream(wire) } };
	}

	static void OnOpen(System.Action<Form> act)
	{
		var timer = new Timer { Enabled = true };
		timer.Tick += (s, e) =>
		{
			timer.Dispose();
			var form = Application.OpenForms[0];
			act(form);
			form.Close();
		};
	}

	[TestMethod]
	public void EditStoresOnOkOnly()
	{
		OnOpen(form =>
		{
			form.Controls[0].Text = "05,00,12,34,4B";
			form.Controls[1].Text = "hint";
			form.AcceptButton.PerformClick();
		});
		activity.ShowDialog();
		OnOpen(form => form.Controls[0].Text = "");
		activity.ShowDialog();
		// The second dialog closes without OK, so its emptied text must not replace the stored
		// code.
		CollectionAssert.AreEqual(new[] { "05,00,12,34,4B" }, activity.ProgramCode);
		Assert.AreEqual("hint", activity.Hint);
	}

	[TestMethod]
	public void RunSendsAndShowsReply()
	{
		activity.ProgramCode.Add("05,00,12,34,4B");
		string title = null;
		OnOpen(form => title = form.Text);
		activity.Run();
		Assert.AreEqual("SetValue", title);
		CollectionAssert.AreEqual(new byte[] { 5, 0, 0x12, 0x34, 0x4B, 0, 0, 0, 0, 0 }, wire);
	}
}

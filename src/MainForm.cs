using System;
using System.IO.Ports;
using System.Windows.Forms;
// The main window: the cable's port, Read and Write, and a row for each of the radio's 16 channels.
sealed class MainForm : System.Windows.Forms.Form
{
	internal CalibrationData calibration;
	internal MeasurementPacket[] packets;
	internal StatusRecord status;
	internal System.Windows.Forms.ToolStripComboBox portBox;
	internal System.Windows.Forms.ToolStripButton readButton;
	internal System.Windows.Forms.ToolStripButton writeButton;
	internal System.Windows.Forms.ListView list;
	public MainForm()
	{
		this.Text = "VX2000";
		this.ClientSize = new System.Drawing.Size(900, 500);
		this.calibration = new CalibrationData();
		this.calibration.MinLimit(136.0);
		this.calibration.MaxLimit(174.0);
		this.calibration.Reference(145.5);
		this.status = new StatusRecord();
		this.list = new System.Windows.Forms.ListView();
		this.list.View = View.Details;
		this.list.FullRowSelect = true;
		this.list.Dock = DockStyle.Fill;
		foreach (string column in new string[] { "Channel", "Start", "End", "Offset", "Kind", "First", "Second", "Mode", "Enabled", "Locked", "Beep", "Inverted", "Status" })
		{
			this.list.Columns.Add(column);
		}
		this.packets = new MeasurementPacket[16];
		for (int i = 0; i < 16; i++)
		{
			this.packets[i] = new MeasurementPacket();
			this.packets[i].Channel(i + 1);
			this.packets[i].calibration = this.calibration;
			this.packets[i].Reset();
			this.list.Items.Add(string.Empty);
			this.ShowRow(i);
		}
		this.portBox = new System.Windows.Forms.ToolStripComboBox();
		this.portBox.Items.AddRange(SerialPort.GetPortNames());
		this.readButton = new System.Windows.Forms.ToolStripButton("Read", ImageResources.LoadBitmap01());
		this.writeButton = new System.Windows.Forms.ToolStripButton("Write", ImageResources.LoadBitmap02());
		System.Windows.Forms.ToolStrip tools = new System.Windows.Forms.ToolStrip();
		tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.portBox, this.readButton, this.writeButton });
		this.Controls.Add(this.list);
		this.Controls.Add(tools);
	}
	private void ShowRow(int index)
	{
		MeasurementPacket packet = this.packets[index];
		string[] texts = new string[] { packet.Channel().ToString() };
		if (packet.isValid)
		{
			texts = new string[] { texts[0], packet.StartText(), packet.EndText(), new string[] { string.Empty, "-", "+" }[packet.Trend()] + packet.DifferenceText(), packet.Kind().ToString(), packet.FirstValue().ToString(), packet.SecondValue().ToString(), packet.Mode().ToString(), packet.Enabled().ToString(), packet.Locked().ToString(), packet.Beep().ToString(), packet.Inverted().ToString(), packet.Status().ToString() };
		}
		this.list.Items[index] = new System.Windows.Forms.ListViewItem(texts);
	}
}

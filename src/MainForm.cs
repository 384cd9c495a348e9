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
		this.readButton = new System.Windows.Forms.ToolStripButton("Read", ImageResources.LoadBitmap01(), this.ReadClick);
		this.writeButton = new System.Windows.Forms.ToolStripButton("Write", ImageResources.LoadBitmap02(), this.WriteClick);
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
	private void ReadClick(object sender, EventArgs e)
	{
		byte[] image = this.Exchange((byte)'R', null);
		if (image == null)
		{
			return;
		}
		Array.Copy(image, this.status.bytes, 10);
		this.status.Parse();
		for (int i = 0; i < 16; i++)
		{
			Array.Copy(image, 10 + 15 * i, this.packets[i].payload, 0, 15);
			if ((this.packets[i].payload[0] & 128) != 0)
			{
				this.packets[i].Reset();
			}
			else
			{
				this.packets[i].Parse();
			}
			this.ShowRow(i);
		}
	}
	private void WriteClick(object sender, EventArgs e)
	{
		this.status.Pack();
		this.status.Parse();
		byte[] image = new byte[250];
		Array.Copy(this.status.bytes, image, 10);
		for (int i = 0; i < 16; i++)
		{
			Array.Copy(this.packets[i].payload, 0, image, 10 + 15 * i, 15);
		}
		this.Exchange((byte)'W', image);
	}
	// Sends the command over the cable: 'R' answers the radio's memory image, 'W' stores the image given.
	// A failure is shown in a message box and answers null.
	private byte[] Exchange(byte command, byte[] image)
	{
		try
		{
			using (SerialPort port = new SerialPort(this.portBox.Text, 9600, Parity.None, 8, StopBits.One))
			{
				port.ReadTimeout = 2000;
				port.Open();
				port.Write(new byte[] { command }, 0, 1);
				byte[] key = this.Receive(port, 3);
				if (image == null)
				{
					return Scrambler.Scramble(key, this.Receive(port, 250));
				}
				port.Write(Scrambler.Scramble(key, image), 0, image.Length);
				if (this.Receive(port, 1)[0] != 6)
				{
					throw new System.IO.IOException("The radio did not store the memory.");
				}
				return image;
			}
		}
		catch (Exception exception)
		{
			MessageBox.Show(this, exception.Message, (command == 'R' ? "Read" : "Write") + " failed on " + this.portBox.Text);
			return null;
		}
	}
	private byte[] Receive(SerialPort port, int count)
	{
		byte[] data = new byte[count];
		int done = 0;
		while (done < count)
		{
			done += port.Read(data, done, count - done);
		}
		return data;
	}
}

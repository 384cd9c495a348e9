/*
 * Edits a radio's memory image, which is a 10-byte status record followed by 16 channel records of
 * 15 bytes each, 250 bytes in all. Read sends 'R' over the serial port and passes the answer
 * through Scrambler.Scramble with a 3-byte key from the radio, then copies it into the
 * StatusRecord and ChannelMemory objects. Write packs those objects into the same layout and sends
 * it scrambled after 'W'. The list rows and the editor work on the same channels array, and the
 * field edited holds the index the editor applies to. Setting boxes reach StatusRecord by
 * reflection on their names.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
// The main window: the cable's port, Read and Write, a row for each of the radio's 16 channels, the selected
// channel's editor under them and the settings beside them.
sealed class MainForm : System.Windows.Forms.Form
{
	/// <summary>
	/// All 16 channels are given this one object, so its limits and reference apply to each of
	/// them.
	/// </summary>
	internal Band band;
	internal ChannelMemory[] channels;
	internal StatusRecord status;
	internal System.Windows.Forms.ToolStripComboBox portBox;
	internal System.Windows.Forms.ToolStripButton readButton;
	internal System.Windows.Forms.ToolStripButton writeButton;
	internal System.Windows.Forms.ListView list;
	internal NumericTextBox receiveBox;
	internal NumericTextBox transmitBox;
	internal System.Windows.Forms.ComboBox kindBox;
	internal System.Windows.Forms.NumericUpDown[] valueBoxes;
	internal System.Windows.Forms.CheckBox[] flagBoxes;
	internal System.Windows.Forms.Button applyButton;
	internal System.Windows.Forms.NumericUpDown[] settingBoxes;
	/// <summary>
	/// Index into channels used by the editor and ApplyClick. It starts at 0, so Apply before any
	/// selection writes channel 1, and a deselect keeps the last index.
	/// </summary>
	private int edited;
	public MainForm()
	{
		this.Text = "VX2000";
		this.ClientSize = new System.Drawing.Size(900, 500);
		this.band = new Band();
		this.band.MinLimit(136.0);
		this.band.MaxLimit(174.0);
		this.band.Reference(145.5);
		this.status = new StatusRecord();
		this.list = new System.Windows.Forms.ListView();
		this.list.View = View.Details;
		this.list.FullRowSelect = true;
		this.list.MultiSelect = false;
		this.list.SelectedIndexChanged += this.SelectRow;
		this.list.Dock = DockStyle.Fill;
		foreach (string column in new string[] { "Channel", "Receive", "Transmit", "Offset", "Kind", "First", "Second", "Mode", "Enabled", "Locked", "Beep", "Inverted", "Status" })
		{
			this.list.Columns.Add(column);
		}
		this.channels = new ChannelMemory[16];
		for (int i = 0; i < 16; i++)
		{
			this.channels[i] = new ChannelMemory();
			this.channels[i].Channel(i + 1);
			this.channels[i].band = this.band;
			this.channels[i].Reset();
			// ShowRow replaces an existing item and reads its Selected state, so a placeholder row
			// must be added first.
			this.list.Items.Add(string.Empty);
			this.ShowRow(i);
		}
		this.portBox = new System.Windows.Forms.ToolStripComboBox();
		this.portBox.Items.AddRange(SerialPort.GetPortNames());
		this.readButton = new System.Windows.Forms.ToolStripButton("Read", ImageResources.LoadBitmap01(), this.ReadClick);
		this.writeButton = new System.Windows.Forms.ToolStripButton("Write", ImageResources.LoadBitmap02(), this.WriteClick);
		System.Windows.Forms.ToolStrip tools = new System.Windows.Forms.ToolStrip();
		tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.portBox, this.readButton, this.writeButton });
		System.Windows.Forms.FlowLayoutPanel editor = new System.Windows.Forms.FlowLayoutPanel();
		editor.Dock = DockStyle.Bottom;
		editor.AutoSize = true;
		this.receiveBox = (NumericTextBox)this.AddField(editor, "Receive", new NumericTextBox());
		this.transmitBox = (NumericTextBox)this.AddField(editor, "Transmit", new NumericTextBox());
		this.kindBox = (System.Windows.Forms.ComboBox)this.AddField(editor, "Kind", new System.Windows.Forms.ComboBox());
		this.kindBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.kindBox.FormattingEnabled = true;
		// Shows each ConfigValue by its Text rather than by ToString.
		this.kindBox.Format += (sender, e) => e.Value = ((ConfigValue)e.ListItem).Text();
		foreach (string kind in new string[] { "Off", "CTCSS", "DCS" })
		{
			ConfigValue item = new ConfigValue();
			// Numbers follow the item count (0 for Off, 1 for CTCSS, 2 for DCS), so a channel's
			// Kind can serve directly as SelectedIndex in SelectRow.
			item.Number(this.kindBox.Items.Count);
			item.Text(kind);
			this.kindBox.Items.Add(item);
		}
		this.kindBox.SelectedIndex = 0;
		// NumericUpDown keeps its minimum of 0, so these take 0 to 127, 0 to 127 and 0 to 3.
		// Assigning a value outside that range throws, so channel values must fit.
		this.valueBoxes = new System.Windows.Forms.NumericUpDown[] { this.AddUpDown(editor, "First", 127), this.AddUpDown(editor, "Second", 127), this.AddUpDown(editor, "Mode", 3) };
		this.flagBoxes = new System.Windows.Forms.CheckBox[4];
		string[] flags = new string[] { "Enabled", "Locked", "Beep", "Inverted" };
		for (int i = 0; i < 4; i++)
		{
			this.flagBoxes[i] = new System.Windows.Forms.CheckBox();
			this.flagBoxes[i].Text = flags[i];
			this.flagBoxes[i].AutoSize = true;
			editor.Controls.Add(this.flagBoxes[i]);
		}
		this.applyButton = new System.Windows.Forms.Button();
		this.applyButton.Text = "Apply";
		this.applyButton.Click += this.ApplyClick;
		editor.Controls.Add(this.applyButton);
		System.Windows.Forms.TableLayoutPanel settings = new System.Windows.Forms.TableLayoutPanel();
		settings.Dock = DockStyle.Right;
		settings.AutoSize = true;
		settings.ColumnCount = 2;
		// Each name must also be the name of a StatusRecord getter taking no arguments and a
		// setter taking an int. ReadClick and ChangeSetting look both up by the box's Name.
		string[] names = new string[] { "Flag0", "Flag1", "Flag2", "Flag3", "Flag4", "Flag5", "Flag6", "Flag7", "Count", "Level", "Enabled", "Type", "Value1", "Value2" };
		// Maximum for the box with the same index in names; for example, Level takes 0 to 15.
		int[] maxima = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 3, 15, 1, 3, 63, 63 };
		this.settingBoxes = new System.Windows.Forms.NumericUpDown[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			this.settingBoxes[i] = this.AddUpDown(settings, names[i], maxima[i]);
			this.settingBoxes[i].ValueChanged += this.ChangeSetting;
		}
		// Pack does not write Value1 and Value2: they are shown, not edited.
		this.settingBoxes[12].Enabled = false;
		this.settingBoxes[13].Enabled = false;
		// Docking lays out the last-added controls first, so the list, added first with Fill,
		// takes the space left by the toolbar, editor and settings.
		this.Controls.Add(this.list);
		this.Controls.Add(settings);
		this.Controls.Add(editor);
		this.Controls.Add(tools);
	}
	/// <summary>
	/// Adds a label and the field side by side and gives the field the label's text as its Name,
	/// which the reflection lookups depend on.
	/// </summary>
	private System.Windows.Forms.Control AddField(System.Windows.Forms.Control panel, string name, System.Windows.Forms.Control field)
	{
		System.Windows.Forms.Label label = new System.Windows.Forms.Label();
		label.Text = name;
		label.AutoSize = true;
		field.Name = name;
		panel.Controls.Add(label);
		panel.Controls.Add(field);
		return field;
	}
	private System.Windows.Forms.NumericUpDown AddUpDown(System.Windows.Forms.Control panel, string name, int maximum)
	{
		System.Windows.Forms.NumericUpDown box = new System.Windows.Forms.NumericUpDown();
		box.Maximum = maximum;
		box.Width = 50;
		return (System.Windows.Forms.NumericUpDown)this.AddField(panel, name, box);
	}
	private void SelectRow(object sender, EventArgs e)
	{
		// SelectedIndexChanged also fires when the old row is deselected and nothing is selected;
		// that event is ignored.
		if (this.list.SelectedIndices.Count == 0)
		{
			return;
		}
		this.edited = this.list.SelectedIndices[0];
		ChannelMemory channel = this.channels[this.edited];
		this.receiveBox.Text = channel.ReceiveFrequency().ToString();
		this.transmitBox.Text = channel.TransmitFrequency().ToString();
		this.kindBox.SelectedIndex = channel.Kind();
		this.valueBoxes[0].Value = channel.FirstValue();
		this.valueBoxes[1].Value = channel.SecondValue();
		this.valueBoxes[2].Value = channel.Mode();
		this.flagBoxes[0].Checked = channel.Enabled() == 1;
		this.flagBoxes[1].Checked = channel.Locked() == 1;
		this.flagBoxes[2].Checked = channel.Beep() == 1;
		this.flagBoxes[3].Checked = channel.Inverted() == 1;
	}
	private void ApplyClick(object sender, EventArgs e)
	{
		double receive;
		double transmit;
		// Both texts are checked before anything changes, so a failed Apply leaves the channel and
		// its row as they were. A text such as "-" fails the parse.
		if (!double.TryParse(this.receiveBox.Text, out receive) || !double.TryParse(this.transmitBox.Text, out transmit) || receive < 0.0 || transmit < 0.0 || receive >= 1000.0 || transmit >= 1000.0)
		{
			MessageBox.Show(this, "Receive and Transmit must be frequencies from 0 to below 1000.", "Apply failed");
			return;
		}
		ChannelMemory channel = this.channels[this.edited];
		channel.Kind(((ConfigValue)this.kindBox.SelectedItem).Number());
		channel.FirstValue((int)this.valueBoxes[0].Value);
		channel.SecondValue((int)this.valueBoxes[1].Value);
		channel.Mode((int)this.valueBoxes[2].Value);
		channel.Enabled(this.flagBoxes[0].Checked ? 1 : 0);
		channel.Locked(this.flagBoxes[1].Checked ? 1 : 0);
		channel.Beep(this.flagBoxes[2].Checked ? 1 : 0);
		channel.Inverted(this.flagBoxes[3].Checked ? 1 : 0);
		channel.PackFlags();
		// Parse reads Kind from bit 7 of payload[2] and payload[5], which PackValues keeps.
		int kindBit = channel.Kind() == 2 ? 128 : 0;
		// With Kind 2 and First 23 the tests expect payload[2] = 151 (128 + 23) and payload[5] =
		// 128. Kind 0 or 1 clears bit 7.
		channel.payload[2] = (byte)((channel.payload[2] & 127) | kindBit);
		channel.payload[5] = (byte)((channel.payload[5] & 127) | kindBit);
		channel.PackValues();
		// Each frequency fills three bytes, from payload[6] and payload[9]. The tests show
		// 145.6125 stored as 0x14 0x56 0x12, three digits before the point, which matches
		// rejecting 1000 and above.
		channel.EncodeBcd(6, receive);
		channel.EncodeBcd(9, transmit);
		// Reads the packed bytes back, so the getters and the row show what will be written rather
		// than what was typed.
		channel.Parse();
		this.ShowRow(this.edited);
	}
	private void ChangeSetting(object sender, EventArgs e)
	{
		System.Windows.Forms.NumericUpDown box = (System.Windows.Forms.NumericUpDown)sender;
		// Passes the box's new value to the StatusRecord setter named like the box. Setting Value
		// in code, as ReadClick does, also lands here when the value changes.
		typeof(StatusRecord).GetMethod(box.Name, new Type[] { typeof(int) }).Invoke(this.status, new object[] { (int)box.Value });
	}
	private void ShowRow(int index)
	{
		ChannelMemory channel = this.channels[index];
		string[] texts = new string[] { channel.Channel().ToString() };
		// A channel that is not valid, such as a reset slot, shows only its number, like the row
		// "3" in the tests.
		if (channel.isValid)
		{
			// Shift picks the sign before the offset (0 none, 1 "-", 2 "+"), so it must be 0 to 2,
			// giving text such as "-0.6".
			texts = new string[] { texts[0], channel.ReceiveFrequencyText(), channel.TransmitFrequencyText(), new string[] { string.Empty, "-", "+" }[channel.Shift()] + channel.OffsetText(), channel.Kind().ToString(), channel.FirstValue().ToString(), channel.SecondValue().ToString(), channel.Mode().ToString(), channel.Enabled().ToString(), channel.Locked().ToString(), channel.Beep().ToString(), channel.Inverted().ToString(), channel.Status().ToString() };
		}
		// Replacing the item drops its selection, so the selection is saved and restored.
		bool selected = this.list.Items[index].Selected;
		this.list.Items[index] = new System.Windows.Forms.ListViewItem(texts);
		this.list.Items[index].Selected = selected;
	}
	private void ReadClick(object sender, EventArgs e)
	{
		byte[] image = this.Exchange((byte)'R', null);
		if (image == null)
		{
			return;
		}
		// The status takes bytes 0 to 9 and channel i starts at 10 + 15 * i, so channel 16 ends at
		// byte 249.
		Array.Copy(image, this.status.bytes, 10);
		this.status.Parse();
		foreach (System.Windows.Forms.NumericUpDown box in this.settingBoxes)
		{
			// Each box gets the value of the StatusRecord getter named like it. A changed Value
			// also fires ChangeSetting, which stores the same number back.
			box.Value = (int)typeof(StatusRecord).GetMethod(box.Name, Type.EmptyTypes).Invoke(this.status, null);
		}
		for (int i = 0; i < 16; i++)
		{
			Array.Copy(image, 10 + 15 * i, this.channels[i].payload, 0, 15);
			// Bit 7 of the first byte marks an empty slot, as in an image filled with 255; such a
			// slot is reset rather than parsed.
			if ((this.channels[i].payload[0] & 128) != 0)
			{
				this.channels[i].Reset();
			}
			else
			{
				this.channels[i].Parse();
			}
			this.ShowRow(i);
		}
	}
	private void WriteClick(object sender, EventArgs e)
	{
		// Pack turns the values stored through ChangeSetting into status.bytes, and Parse reads
		// those bytes back before they are copied.
		this.status.Pack();
		this.status.Parse();
		byte[] image = new byte[250];
		Array.Copy(this.status.bytes, image, 10);
		for (int i = 0; i < 16; i++)
		{
			Array.Copy(this.channels[i].payload, 0, image, 10 + 15 * i, 15);
		}
		// The result is not needed, because Exchange has already shown any failure.
		this.Exchange((byte)'W', image);
	}
	// Sends the command over the cable: 'R' answers the radio's memory image, 'W' stores the image given.
	// A failure is shown in a message box and answers null.
	private byte[] Exchange(byte command, byte[] image)
	{
		try
		{
			// Opens at 9600 baud, 8 data bits, no parity and one stop bit; using closes the port
			// on every way out, exceptions included.
			using (SerialPort port = new SerialPort(this.portBox.Text, 9600, Parity.None, 8, StopBits.One))
			{
				// Each Read waits at most 2000 ms, then SerialPort throws TimeoutException, which
				// is caught below.
				port.ReadTimeout = 2000;
				port.Open();
				port.Write(new byte[] { command }, 0, 1);
				// Every command is answered with a 3-byte key, which Scramble uses both on the
				// image read and on the image sent.
				byte[] key = this.Receive(port, 3);
				if (image == null)
				{
					return Scrambler.Scramble(key, this.Receive(port, 250));
				}
				port.Write(Scrambler.Scramble(key, image), 0, image.Length);
				// A write counts as stored only if the radio replies with the single byte 6.
				if (this.Receive(port, 1)[0] != 6)
				{
					throw new System.IO.IOException("The radio did not store the memory.");
				}
				return image;
			}
		}
		catch (Exception exception)
		{
			// Every failure, from opening the port through a timeout to a wrong reply, ends here.
			// The caption is "Read failed on " or "Write failed on " plus the port name.
			MessageBox.Show(this, exception.Message, (command == 'R' ? "Read" : "Write") + " failed on " + this.portBox.Text);
			return null;
		}
	}
	private byte[] Receive(SerialPort port, int count)
	{
		byte[] data = new byte[count];
		int done = 0;
		// SerialPort.Read may return fewer bytes than asked, so it is repeated until count bytes
		// have arrived. It blocks or times out rather than returning 0.
		while (done < count)
		{
			done += port.Read(data, done, count - done);
		}
		return data;
	}
}

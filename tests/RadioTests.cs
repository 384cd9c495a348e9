/*
 * Runs Read and Write end to end over a port named by a path in a fresh temp folder, served by a
 * python3 process given that path and a memory file. The constructor writes a 250-byte image,
 * starts the process and waits for its first output line before making the form and pointing it at
 * the port. Dispose closes the form, kills the process and deletes the folder. Tests run one at a
 * time because MessageAfter looks at every open form in the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// Read and Write through the main window, against the stand-in radio (stubs/radio.py) on a file this test writes.
public class RadioTests : IDisposable
{
	private string folder;
	private string memory;
	private Process radio;
	private MainForm form;
	public RadioTests()
	{
		this.folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(this.folder);
		this.memory = Path.Combine(this.folder, "memory");
		// Bytes left at 255 have bit 7 set, so every slot not written below is read as an empty
		// slot.
		byte[] image = Enumerable.Repeat((byte)255, 250).ToArray();
		// Status bytes: Read takes Count 2 from them, and byte 6 holds 40 until
		// ChangedSettingIsWrittenPacked alters it.
		Array.Copy(new byte[] { 0, 0, 0, 0, 0, 129, 40, 72, 5, 7 }, image, 10);
		// 1: simplex; 2: an offset down and tone 12; 3: outside the band; 4: an empty slot.
		Array.Copy(new byte[] { 1, 0, 0, 0, 0, 0, 0x14, 0x65, 0x20, 0x14, 0x65, 0x20, 1, 0, 0 }, 0, image, 10, 15);
		// Offsets 10, 25 and 40 are channels 1 to 3, at 10 + 15 * index.
		Array.Copy(new byte[] { 3, 0, 12, 0, 0, 0, 0x14, 0x56, 0x55, 0x14, 0x50, 0x52, 0, 2, 0 }, 0, image, 25, 15);
		Array.Copy(new byte[] { 0, 0, 0, 0, 0, 0, 0x20, 0x00, 0x00, 0x14, 0x60, 0x07, 0, 0, 0 }, 0, image, 40, 15);
		File.WriteAllBytes(this.memory, image);
		this.radio = Process.Start(new ProcessStartInfo("python3", "radio.py " + this.Port() + " " + this.memory) { UseShellExecute = false, RedirectStandardOutput = true });
		// Blocks until the process writes its first line, before the form is made and given the
		// port.
		this.radio.StandardOutput.ReadLine();
		this.form = new MainForm();
		this.form.portBox.Text = this.Port();
	}
	private string Port()
	{
		return Path.Combine(this.folder, "port");
	}
	public void Dispose()
	{
		this.form.Dispose();
		this.radio.Kill();
		Directory.Delete(this.folder, true);
	}
	[Fact]
	public void ReadShowsTheRadiosChannels()
	{
		Assert.Null(MainFormTests.MessageAfter(this.form.readButton.PerformClick));
		Assert.Equal("1 146.520 146.520 0 0 0 0 0 1 0 0 0 1", MainFormTests.Row(this.form, 0));
		Assert.Equal("2 145.655 145.0525 -0.6 1 12 0 0 1 1 0 0 2", MainFormTests.Row(this.form, 1));
		// This slot shows a receive of 145.5 rather than its stored bytes, and status -1.
		Assert.Equal("3 145.5 146.0075 -54 0 0 0 0 0 0 0 0 -1", MainFormTests.Row(this.form, 2));
		Assert.Equal("4", MainFormTests.Row(this.form, 3));
		Assert.Equal(2, this.form.status.Count());
	}
	[Fact]
	public void WriteStoresTheProgramsImage()
	{
		byte[] image = File.ReadAllBytes(this.memory);
		Assert.Null(MainFormTests.MessageAfter(this.form.readButton.PerformClick));
		// Deleting the file first means the compared bytes can only come from the Write.
		File.Delete(this.memory);
		Assert.Null(MainFormTests.MessageAfter(this.form.writeButton.PerformClick));
		// Reading and writing back without edits must give the image back byte for byte.
		Assert.Equal(image, File.ReadAllBytes(this.memory));
	}
	[Fact]
	public void ChangedSettingIsWrittenPacked()
	{
		Assert.Null(MainFormTests.MessageAfter(this.form.readButton.PerformClick));
		Assert.Equal(2, this.form.settingBoxes[8].Value);
		this.form.settingBoxes[9].Value = 5;
		Assert.Null(MainFormTests.MessageAfter(this.form.writeButton.PerformClick));
		// Setting Level to 5 turns byte 6 from 40 (0x28) into 0x58.
		Assert.Equal(0x58, File.ReadAllBytes(this.memory)[6]);
	}
	[Fact]
	public void PortWithoutRadioEndsInMessage()
	{
		Assert.Null(MainFormTests.MessageAfter(this.form.readButton.PerformClick));
		this.form.portBox.Text = Path.Combine(this.folder, "none");
		// The failure shows the Read caption and leaves the rows from the earlier Read as they
		// were.
		Assert.Equal("Read failed on " + this.form.portBox.Text, MainFormTests.MessageAfter(this.form.readButton.PerformClick));
		Assert.Equal("4", MainFormTests.Row(this.form, 3));
		Assert.Equal("1 146.520 146.520 0 0 0 0 0 1 0 0 0 1", MainFormTests.Row(this.form, 0));
	}
}

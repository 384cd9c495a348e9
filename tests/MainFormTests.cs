/*
 * Tests the main window without a radio: the 16 rows and toolbar images, how Apply checks and
 * packs the edited channel, and which keys NumericTextBox keeps. RadioTests also uses MessageAfter
 * and Row. MessageAfter depends on a WinForms Timer, whose ticks run on the UI thread only while
 * messages are pumped, as during a modal box.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
public class MainFormTests
{
	// Runs the click and answers the caption of the message box that it opens (closing it), or null.
	internal static string MessageAfter(Action click)
	{
		string caption = null;
		using (Timer timer = new Timer())
		{
			timer.Interval = 100;
			timer.Tick += (sender, e) =>
			{
				// Any open form other than the main window counts as the box. If nothing opens,
				// caption stays null.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => !(open is MainForm));
				if (box != null)
				{
					caption = box.Text;
					box.Close();
				}
			};
			timer.Start();
			click();
		}
		return caption;
	}
	internal static string Row(MainForm form, int index)
	{
		// Joins every column text with spaces, so an invalid channel yields just its number, such
		// as "3".
		return string.Join(" ", form.list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(item => item.Text));
	}
	[Fact]
	public void WindowHasSixteenRowsAndToolbarImages()
	{
		using (MainForm form = new MainForm())
		{
			Assert.Equal(16, form.list.Items.Count);
			Assert.Equal("16", form.list.Items[15].Text);
			Assert.NotNull(form.readButton.Image);
			Assert.NotNull(form.writeButton.Image);
		}
	}
	[Fact]
	public void ApplyPacksTheEditedChannel()
	{
		using (MainForm form = new MainForm())
		{
			form.Show();
			form.list.Items[2].Selected = true;
			Assert.Equal("145.5", form.receiveBox.Text);
			form.receiveBox.Text = "-";
			Assert.Equal("Apply failed", MessageAfter(form.applyButton.PerformClick));
			Assert.Equal("3", Row(form, 2));
			form.receiveBox.Text = "145.6125";
			form.transmitBox.Text = "144.9875";
			form.kindBox.SelectedIndex = 2;
			form.valueBoxes[0].Value = 23;
			form.valueBoxes[2].Value = 2;
			form.flagBoxes[2].Checked = true;
			Assert.Null(MessageAfter(form.applyButton.PerformClick));
			// payload[2] is 151, which is 128 for DCS plus First 23. payload[5] carries only the
			// DCS bit, and the two frequencies fill bytes 6 to 11.
			Assert.Equal(new byte[] { 26, 0, 151, 0, 0, 128, 0x14, 0x56, 0x12, 0x14, 0x49, 0x87, 0, 0, 0 }, form.channels[2].payload);
			Assert.Equal("3 145.6125 144.9875 -0.6 2 23 0 2 0 1 1 0 -1", Row(form, 2));
			// Switching to CTCSS must clear bit 7 again, and the row then shows Kind 1.
			form.kindBox.SelectedIndex = 1;
			Assert.Null(MessageAfter(form.applyButton.PerformClick));
			Assert.Equal("3 145.6125 144.9875 -0.6 1 23 0 2 0 1 1 0 -1", Row(form, 2));
		}
	}
	private static string Type(string keys)
	{
		using (NumericTextBox box = new NumericTextBox())
		{
			MethodInfo wndProc = typeof(NumericTextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (char key in keys)
			{
				// 0x102 is WM_CHAR. Passing it straight to WndProc exercises the key filter, and
				// reading box.Handle first creates the window handle the message needs.
				wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)key, IntPtr.Zero) });
			}
			return box.Text;
		}
	}
	[Fact]
	public void NumericTextBoxTakesDigitsAPointAtThreeAndALeadingMinus()
	{
		// The letter and the minus after digits are dropped. In "14." the point is dropped after
		// two digits, though the first case keeps one after three.
		Assert.Equal("145.5", Type("a14-5.5"));
		Assert.Equal("14", Type("14."));
		Assert.Equal("-1", Type("-1"));
	}
}

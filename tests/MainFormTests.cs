using Xunit;
public class MainFormTests
{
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
}

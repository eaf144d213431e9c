/*
 * Checks that the main window opens as an MDI container titled SyriTia, with a menu strip that has
 * at least one item.
 */
using System.Windows.Forms;
using SolvoRio.SyriTia;
using Xunit;

namespace SyriTia.Tests
{
	[Collection("SqlServer")]
	public class MainFormTests
	{
		[Fact]
		public void MainFormOpensAsMdiContainerWithItsMenu()
		{
			using (var form = new MainForm())
			{
				form.Show();
				Assert.True(form.IsMdiContainer);
				Assert.Equal("SyriTia", form.Text);
				Assert.NotNull(form.MainMenuStrip);
				Assert.NotEmpty(form.MainMenuStrip.Items);
			}
		}
	}
}

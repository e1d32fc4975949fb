using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblivionCalculator;
using Xunit;

// WinForms under Mono wants one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OblivionCalculator.Tests{
	public class calctests{
		class helpcalc : calc{
			public void help(CancelEventArgs e){
				OnHelpButtonClicked(e);
			}
		}

		static T find<T>(calc form, string name) where T : Control{
			return (T)form.Controls.Find(name, true).Single();
		}

		[Fact]
		public void window_shows_the_experience_table(){
			using (calc form = new calc()){
				DataGridView grid = find<DataGridView>(form, "dataGridView1");
				Assert.Equal(100, grid.Rows.Count);
				object[] level10 = grid.Rows[9].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
				Assert.Equal(new object[] { 10, 8.18, 6.14, 4.91, 3.68 }, level10);
				int[] floors = { 5, 10, 25, 30 };
				for (int column = 1; column <= 4; column++) {
					int floor = floors[column - 1];
					Assert.Equal(Color.CadetBlue, grid.Rows[floor - 2].Cells[column].Style.ForeColor);
					Assert.Equal(Color.Empty, grid.Rows[floor - 1].Cells[column].Style.ForeColor);
				}
			}
		}

		[Fact]
		public void help_button_shows_about_until_ok(){
			using (helpcalc form = new helpcalc()){
				about shown = null;
				bool modal = false;
				System.EventHandler idle = null;
				idle = (sender, e) => {
					shown = Application.OpenForms.OfType<about>().FirstOrDefault();
					if (shown == null) {
						return;
					}
					Application.Idle -= idle;
					modal = shown.Modal;
					((Button)shown.AcceptButton).PerformClick();
					if (shown.DialogResult != DialogResult.OK) {
						shown.Close();
					}
				};
				Application.Idle += idle;
				CancelEventArgs args = new CancelEventArgs();
				form.help(args);
				Application.Idle -= idle;
				Assert.True(args.Cancel);
				Assert.NotNull(shown);
				Assert.True(modal);
				Assert.Equal(DialogResult.OK, shown.DialogResult);
				Assert.False(shown.Visible);
			}
		}
	}
}

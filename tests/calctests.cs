/*
 * Tests that drive a calc form through its named controls, setting values as a user would and
 * reading the result label. They check the experience table's values and colouring, that the help
 * button opens a modal about dialog, the action count and EXP for given levels and checkboxes, and
 * how the start level constrains the target. The help test hooks Application.Idle, which fires
 * while the dialog's message loop runs, to find the dialog and click its accept button.
 */
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono wants one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OblivionCalculator.Tests{
	public class calctests{
		/// <summary>
		/// Subclass that exposes the protected OnHelpButtonClicked so a test can raise the help
		/// event directly.
		/// </summary>
		class helpcalc : calc{
			public void help(CancelEventArgs e){
				OnHelpButtonClicked(e);
			}
		}

		static T find<T>(calc form, string name) where T : Control{
			// Single throws unless exactly one control anywhere in the form has that name, so a
			// renamed or duplicated control fails here.
			return (T)form.Controls.Find(name, true).Single();
		}

		// Sets the controls as a user would, in the order given, and returns the label's text.
		static string actions(calc form, int skill, int start, int target, bool major, bool specialty){
			find<ComboBox>(form, "cboSkills").SelectedIndex = skill;
			find<NumericUpDown>(form, "nmrStart").Value = start;
			find<NumericUpDown>(form, "nmrTarget").Value = target;
			find<CheckBox>(form, "chkMajor").Checked = major;
			find<CheckBox>(form, "chkSpecialty").Checked = specialty;
			return find<Label>(form, "lblCalc").Text;
		}

		[Fact]
		public void window_shows_the_experience_table(){
			using (calc form = new calc()){
				DataGridView grid = find<DataGridView>(form, "dataGridView1");
				Assert.Equal(100, grid.Rows.Count);
				object[] level10 = grid.Rows[9].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
				// Boxed values are compared by type as well as value, so the level must stay an
				// int and the rest doubles.
				Assert.Equal(new object[] { 10, 8.18, 6.14, 4.91, 3.68 }, level10);
				int[] floors = { 5, 10, 25, 30 };
				for (int column = 1; column <= 4; column++) {
					int floor = floors[column - 1];
					// For column 1 with floor 5, rows[3] (level 4) is CadetBlue and rows[4] (level
					// 5) is uncoloured, pinning the colour boundary just under each floor.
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
				// Returns on idle ticks before the dialog exists, then unsubscribes so it clicks
				// only once.
				idle = (sender, e) => {
					shown = Application.OpenForms.OfType<about>().FirstOrDefault();
					if (shown == null) {
						return;
					}
					Application.Idle -= idle;
					modal = shown.Modal;
					((Button)shown.AcceptButton).PerformClick();
					// If the click did not set OK, closing ends the modal loop so the asserts fail
					// instead of the test hanging.
					if (shown.DialogResult != DialogResult.OK) {
						shown.Close();
					}
				};
				Application.Idle += idle;
				CancelEventArgs args = new CancelEventArgs();
				form.help(args);
				// Unsubscribes again in case the dialog never appeared, so the handler cannot leak
				// into later tests.
				Application.Idle -= idle;
				Assert.True(args.Cancel);
				Assert.NotNull(shown);
				Assert.True(modal);
				Assert.Equal(DialogResult.OK, shown.DialogResult);
				Assert.False(shown.Visible);
			}
		}

		[Fact]
		public void actions_to_reach_a_target_level(){
			using (calc form = new calc()){
				string text = actions(form, 2, 10, 20, true, false);
				Assert.Contains("create 18 potions to reach level 20 in Alchemy (Create Potion)", text);
				Assert.Contains("gain 87.01 EXP", text);
				// The per-action EXP is read the same under a comma-decimal locale.
				CultureInfo culture = CultureInfo.CurrentCulture;
				// A comma-decimal culture checks that the action count does not depend on number
				// formatting; finally restores the culture for later tests.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				try {
					Assert.Contains("jump 10 times", actions(form, 0, 5, 6, false, false));
				} finally {
					CultureInfo.CurrentCulture = culture;
				}
			}
		}

		// The levels counted are the current one up to the one below the target; each box scales the EXP.
		[Theory]
		[InlineData(0, 5, 6, false, false, "jump 10 times", "gain 2.89 EXP")]
		[InlineData(2, 10, 20, false, true, "create 22 potions", "gain 108.77 EXP")]
		[InlineData(2, 10, 20, true, true, "create 14 potions", "gain 65.26 EXP")]
		public void levels_and_boxes_set_the_exp(int skill, int start, int target, bool major, bool specialty, string action, string exp){
			using (calc form = new calc()){
				// From the data, adding major to specialty scales 108.77 by 0.6 to 65.26, and
				// adding specialty to major scales 87.01 by 0.75 to 65.26.
				string text = actions(form, skill, start, target, major, specialty);
				Assert.Contains(action, text);
				Assert.Contains(exp, text);
			}
		}

		[Fact]
		public void current_level_lifts_the_target(){
			using (calc form = new calc()){
				NumericUpDown target = find<NumericUpDown>(form, "nmrTarget");
				target.Value = 20;
				find<NumericUpDown>(form, "nmrStart").Value = 30;
				// Raising the start above the target lifts the target's minimum, which drags its
				// value up too.
				Assert.Equal(30, target.Minimum);
				Assert.Equal(30, target.Value);
				Assert.Contains("gain 0 EXP to reach level 30", find<Label>(form, "lblCalc").Text);
			}
		}
	}
}

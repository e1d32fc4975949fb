/*
 * Estimates how many actions of one skill it takes to raise it from a current level to a target
 * level, and lists the per-level EXP cost for levels 1 to 100. The constructor fills a fixed skill
 * table, builds the controls, fills the grid once and runs calculate. After that, changes to
 * either level box, the skill list or either checkbox go through Recalculate, which runs calculate
 * again. calculate reads the controls and writes only the result label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OblivionCalculator{
	public class calc : Form{
		    /// <summary>
		    /// The multipliers scale the EXP a level needs; smvalue is 0.75 * 0.6 = 0.45, applied
		    /// when both boxes are checked.
		    /// </summary>
		    const double specvalue = 0.75;
		    const double majvalue = 0.6;
		    const double smvalue = specvalue * majvalue;
		    System.ComponentModel.IContainer components;
		    NumericUpDown nmrStart;
		    Label label1;
		    Label label2;
		    NumericUpDown nmrTarget;
		    ComboBox cboSkills;
		    Label label3;
		    CheckBox chkSpecialty;
		    CheckBox chkMajor;
		    DataGridView dataGridView1;
		    Panel pnlBase;
		    Label lblCalc;
		    DataGridViewTextBoxColumn level;
		    DataGridViewTextBoxColumn lvlbase;
		    DataGridViewTextBoxColumn lvlspec;
		    DataGridViewTextBoxColumn lvlmajor;
		    DataGridViewTextBoxColumn lvlsm;

		public calc(){
			// Each row holds a display name, the EXP one action gives as an invariant-culture
			// decimal string, and a phrase whose [x] becomes the action count.
			string[,] skills = new string[25, 3];
			skills[0, 0] = "Acrobatics (Jumping)";
			skills[0, 1] = "0.3";
			skills[0, 2] = "jump [x] times";

			skills[1, 0] = "Acrobatics (Damaging Fall)";
			skills[1, 1] = "3.0";
			skills[1, 2] = "fall [x] times";

			skills[2, 0] = "Alchemy (Create Potion)";
			skills[2, 1] = "5.0";
			skills[2, 2] = "create [x] potions";

			skills[3, 0] = "Alchemy (Eat Ingredient)";
			skills[3, 1] = "0.5";
			skills[3, 2] = "eat [x] ingredients";

			skills[4, 0] = "Alteration";
			skills[4, 1] = "4.0";
			skills[4, 2] = "cast [x] alteration spells";

			skills[5, 0] = "Armourer";
			skills[5, 1] = "1.5";
			skills[5, 2] = "use a repair hammer [x] times";

			skills[6, 0] = "Athletics (Running)";
			skills[6, 1] = "0.03";
			skills[6, 2] = "spend [x] seconds running";

			skills[7, 0] = "Athletics (Swimming)";
			skills[7, 1] = "0.04";
			skills[7, 2] = "spend [x] seconds swimming";

			skills[8, 0] = "Blade";
			skills[8, 1] = "0.5";
			skills[8, 2] = "hit a target [x] times";

			skills[9, 0] = "Block";
			skills[9, 1] = "1.25";
			skills[9, 2] = "block [x] hits";

			skills[10, 0] = "Blunt";
			skills[10, 1] = "0.5";
			skills[10, 2] = "hit a target [x] times";

			skills[11, 0] = "Conjuration";
			skills[11, 1] = "6.0";
			skills[11, 2] = "cast [x] conjuration spells";

			skills[12, 0] = "Destruction";
			skills[12, 1] = "1.2";
			skills[12, 2] = "cast [x] destruction spells";

			skills[13, 0] = "Hand to Hand";
			skills[13, 1] = "0.6";
			skills[13, 2] = "hit a target [x] times";

			skills[14, 0] = "Heavy Armour";
			skills[14, 1] = "1.25";
			skills[14, 2] = "take [x] hits";

			skills[15, 0] = "Illusion";
			skills[15, 1] = "3.0";
			skills[15, 2] = "cast [x] illusion spells";

			skills[16, 0] = "Light Armour";
			skills[16, 1] = "1.5";
			skills[16, 2] = "take [x] hits";

			skills[17, 0] = "Marksman";
			skills[17, 1] = "0.8";
			skills[17, 2] = "shoot a target [x] times";
				
			skills[18, 0] = "Mercantile";
			skills[18, 1] = "0.4";
			skills[18, 2] = "make [x] sales transactions";
				
			skills[19, 0] = "Mysticism";
			skills[19, 1] = "3.0";
			skills[19, 2] = "cast [x] mysticism spells";
				
			skills[20, 0] = "Restoration";
			skills[20, 1] = "0.6";
			skills[20, 2] = "cast [x] restoration spells";

			skills[21, 0] = "Security";
			skills[21, 1] = "1.5";
			skills[21, 2] = "fix [x] tumblers or auto-attempt [x] times";

			skills[22, 0] = "Sneak (Sneaking)";
			skills[22, 1] = "0.75";
			skills[22, 2] = "sneak undetected for [x] seconds";
				
			skills[23, 0] = "Sneak (Pickpocket)";
			skills[23, 1] = "2.0";
			skills[23, 2] = "open the pickpocket dialog [x] times";
				
			skills[24, 0] = "Speachcraft";
			skills[24, 1] = "2.4";
			skills[24, 2] = "turn the minigame wedge [x] times";

			this.skills = skills;
				
			InitializeComponent();

			// Row i - 1 shows level i. Each multiplier column is greyed below its own level: 5 for
			// Base, 10 for Specialty, 25 for Major and 30 for both.
			for (int i = 1; i <= 100; i++) {
				Color grey = Color.CadetBlue;
				dataGridView1.Rows.Add();
				dataGridView1.Rows[i - 1].Cells[0].Value = i;

				// Base
				// Level 10 gives 0.35*10 = 3.5, 3.5^1.5 ≈ 6.548, times 1.25 ≈ 8.18.
				double ExpNeed_base = 1.25 * Math.Pow(0.35 * i, 1.5);

				dataGridView1.Rows[i - 1].Cells[1].Value = Math.Round(ExpNeed_base, 2);
				if (i < 5) {
					dataGridView1.Rows[i - 1].Cells[1].Style.ForeColor = grey;
					dataGridView1.Rows[i - 1].Cells[1].Style.SelectionForeColor = grey;
				}

				// Specialty
				double ExpNeed_Specialty = ExpNeed_base * specvalue;
				dataGridView1.Rows[i - 1].Cells[2].Value = Math.Round(ExpNeed_Specialty, 2);
				if (i < 10) {
					dataGridView1.Rows[i - 1].Cells[2].Style.ForeColor = grey;
					dataGridView1.Rows[i - 1].Cells[2].Style.SelectionForeColor = grey;
				}

				// Major
				double ExpNeed_Major = ExpNeed_base * majvalue;
				dataGridView1.Rows[i - 1].Cells[3].Value = Math.Round(ExpNeed_Major, 2);
				if (i < 25) {
					dataGridView1.Rows[i - 1].Cells[3].Style.ForeColor = grey;
					dataGridView1.Rows[i - 1].Cells[3].Style.SelectionForeColor = grey;
				}

				// Specialty & Major
				double ExpNeed_SM = ExpNeed_base * smvalue;
				dataGridView1.Rows[i - 1].Cells[4].Value = Math.Round(ExpNeed_SM, 2);
				if (i < 30) {
					dataGridView1.Rows[i - 1].Cells[4].Style.ForeColor = grey;
					dataGridView1.Rows[i - 1].Cells[4].Style.SelectionForeColor = grey;
				}
			} // for 

			// Items are added in table order, so the combo's SelectedIndex is the row index into
			// skills.
			for (int i = 0; i < skills.GetLength(0); i++) {
				cboSkills.Items.Add(skills[i, 0]);
			}
			cboSkills.SelectedIndex = 0;
			calculate();
		}

		void Recalculate(object sender, EventArgs e) {
			calculate();
			// If the target is below the new start, raising Minimum moves the target up to it.
			// That fires ValueChanged, which runs Recalculate again.
			nmrTarget.Minimum = nmrStart.Value;
		}

		public void calculate() {
			// When the target is below the start, the label keeps its previous text.
			if (nmrTarget.Value >= nmrStart.Value) {
				int index = 0;
				// foreach visits every cell of the 2D array. If the combo text matches any cell,
				// the row comes from SelectedIndex; otherwise it stays 0.
				foreach (string s in skills) {
					if (cboSkills.Text == s) {
						index = cboSkills.SelectedIndex;
					}
				} // foreach

				double expreward = double.Parse(skills[index, 1], System.Globalization.CultureInfo.InvariantCulture);
				double expstart = 0.0, exptarget = 0.0;

				// Levels 0..start-1 and 0..target-1 are summed, so the difference covers levels
				// start..target-1. For start 5 and target 6, only level 5 counts: 1.25 * 1.75^1.5
				// ≈ 2.89.
				for (int i = 0; i <= 100; i++) {
					double ExpNeed_base = 1.25 * Math.Pow(0.35 * i, 1.5);
					// base
					if (i <= int.Parse(nmrStart.Value.ToString()) - 1) {
						expstart = expstart + ExpNeed_base;
					}
					if (i <= int.Parse(nmrTarget.Value.ToString()) - 1) {
						exptarget = exptarget + ExpNeed_base;
					}
				} // for

				// Calculation required progress 
				double EXPrequired = exptarget - expstart;

				// Bonus condition
				if ((chkMajor.Checked == true) && (chkSpecialty.Checked == false)) {
					// value multi
					EXPrequired = EXPrequired * majvalue;
				} else if ((chkMajor.Checked == false) && (chkSpecialty.Checked == true)) {
					// value multi
					EXPrequired = EXPrequired * specvalue;
				} else if ((chkMajor.Checked == true) && (chkSpecialty.Checked == true)) {
					// value multi
					EXPrequired = EXPrequired * smvalue;
				}

				// action required
				double actions = EXPrequired / expreward;
				// replace [x] with amount, rounded up so the shown number of actions reaches the target
				string lvlupaction = skills[index, 2].Replace("[x]", Math.Ceiling(actions).ToString());

				// output
				lblCalc.Text = "You need to " + lvlupaction + " to reach level " + nmrTarget.Value + " in " + skills[index, 0] + ".\r\nYou need to gain " + Math.Round(EXPrequired, 2).ToString() + " EXP to reach level " + nmrTarget.Value + ", at " + skills[index, 1] + " EXP per action.";
			} // if 
		}

		/// <summary>
		/// Disposes the component container, if there is one, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both level boxes have a minimum of 5, with start at 5 and target at 100. Their handlers
		/// are attached after these values are set, so setting them does not fire Recalculate.
		/// </summary>
		void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(calc));
			this.nmrStart = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.nmrTarget = new System.Windows.Forms.NumericUpDown();
			this.cboSkills = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chkSpecialty = new System.Windows.Forms.CheckBox();
			this.chkMajor = new System.Windows.Forms.CheckBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.level = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lvlbase = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lvlspec = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lvlmajor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lvlsm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.lblCalc = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nmrStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nmrTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.pnlBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// nmrStart
			// 
			this.nmrStart.Location = new System.Drawing.Point(118, 12);
			this.nmrStart.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nmrStart.Name = "nmrStart";
			this.nmrStart.Size = new System.Drawing.Size(120, 20);
			this.nmrStart.TabIndex = 0;
			this.nmrStart.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nmrStart.ValueChanged += new System.EventHandler(this.Recalculate);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Current Level";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Target Level";
			// 
			// nmrTarget
			// 
			this.nmrTarget.Location = new System.Drawing.Point(118, 38);
			this.nmrTarget.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nmrTarget.Name = "nmrTarget";
			this.nmrTarget.Size = new System.Drawing.Size(120, 20);
			this.nmrTarget.TabIndex = 1;
			this.nmrTarget.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.nmrTarget.ValueChanged += new System.EventHandler(this.Recalculate);
			// 
			// cboSkills
			// 
			this.cboSkills.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSkills.FormattingEnabled = true;
			this.cboSkills.Location = new System.Drawing.Point(295, 11);
			this.cboSkills.Name = "cboSkills";
			this.cboSkills.Size = new System.Drawing.Size(205, 21);
			this.cboSkills.TabIndex = 2;
			this.cboSkills.SelectedIndexChanged += new System.EventHandler(this.Recalculate);
			this.cboSkills.SelectedValueChanged += new System.EventHandler(this.Recalculate);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(259, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(30, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "Skill";
			// 
			// chkSpecialty
			// 
			this.chkSpecialty.AutoSize = true;
			this.chkSpecialty.Location = new System.Drawing.Point(391, 39);
			this.chkSpecialty.Name = "chkSpecialty";
			this.chkSpecialty.Size = new System.Drawing.Size(91, 17);
			this.chkSpecialty.TabIndex = 4;
			this.chkSpecialty.Text = "Specialty Skill";
			this.chkSpecialty.UseVisualStyleBackColor = true;
			this.chkSpecialty.CheckedChanged += new System.EventHandler(this.Recalculate);
			// 
			// chkMajor
			// 
			this.chkMajor.AutoSize = true;
			this.chkMajor.Location = new System.Drawing.Point(295, 40);
			this.chkMajor.Name = "chkMajor";
			this.chkMajor.Size = new System.Drawing.Size(74, 17);
			this.chkMajor.TabIndex = 3;
			this.chkMajor.Text = "Major Skill";
			this.chkMajor.UseVisualStyleBackColor = true;
			this.chkMajor.CheckedChanged += new System.EventHandler(this.Recalculate);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView1.ColumnHeadersHeight = 21;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.level,
            this.lvlbase,
            this.lvlspec,
            this.lvlmajor,
            this.lvlsm});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.AliceBlue;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.Location = new System.Drawing.Point(-1, 66);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(513, 263);
			this.dataGridView1.TabIndex = 5;
			// 
			// level
			// 
			this.level.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.level.Frozen = true;
			this.level.HeaderText = "Level";
			this.level.Name = "level";
			this.level.ReadOnly = true;
			this.level.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.level.Width = 39;
			// 
			// lvlbase
			// 
			this.lvlbase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.lvlbase.HeaderText = "Base";
			this.lvlbase.Name = "lvlbase";
			this.lvlbase.ReadOnly = true;
			this.lvlbase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lvlspec
			// 
			this.lvlspec.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.lvlspec.HeaderText = "Special";
			this.lvlspec.Name = "lvlspec";
			this.lvlspec.ReadOnly = true;
			this.lvlspec.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lvlmajor
			// 
			this.lvlmajor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.lvlmajor.HeaderText = "Major";
			this.lvlmajor.Name = "lvlmajor";
			this.lvlmajor.ReadOnly = true;
			this.lvlmajor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lvlsm
			// 
			this.lvlsm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.lvlsm.HeaderText = "S+M";
			this.lvlsm.Name = "lvlsm";
			this.lvlsm.ReadOnly = true;
			this.lvlsm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// pnlBase
			// 
			this.pnlBase.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBase.Controls.Add(this.lblCalc);
			this.pnlBase.Location = new System.Drawing.Point(0, 329);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(512, 39);
			this.pnlBase.TabIndex = 9;
			// 
			// lblCalc
			// 
			this.lblCalc.Location = new System.Drawing.Point(12, 0);
			this.lblCalc.Name = "lblCalc";
			this.lblCalc.Size = new System.Drawing.Size(488, 39);
			this.lblCalc.TabIndex = 0;
			this.lblCalc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// calc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(512, 368);
			this.Controls.Add(this.pnlBase);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.chkMajor);
			this.Controls.Add(this.chkSpecialty);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cboSkills);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.nmrTarget);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nmrStart);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "calc";
			this.Text = "Oblivion Level Calculator";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.calc_HelpButtonClicked);
			((System.ComponentModel.ISupportInitialize)(this.nmrStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nmrTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.pnlBase.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Cancelling the event stops the default help-cursor mode. The about dialog is shown
		/// modally and disposed once it closes.
		/// </summary>
		void calc_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e){
			e.Cancel = true;
			about about = new about();
			about.ShowDialog();
			about.Dispose();
		}

		/// <summary>
		/// The skill table is set in the constructor before the form is built and read by calculate
		/// on every recalculation.
		/// </summary>
		public string[,] skills;

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the UI thread that runs the form's
		/// message loop.
		/// </summary>
		[STAThread]
		static void Main(){
			Application.Run(new calc());
		}
	}
}

/*
 * Dialog that creates a state or edits the automat's selected state, with a name and an end-state
 * flag. In edit mode the fields start from the selected state, and OK calls UpdateState or
 * NewState and closes only when that returns true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Automaton
{
    internal class frm_NewState : Form
    {
        private Automat mAutomat;
        /// <summary>
        /// True edits the selected state, false creates a new one.
        /// </summary>
        private bool mUpdate;
        private IContainer components;
        private Label lbl_Name;
        private TextBox txt_Name;
        private CheckBox chk_EndState;
        private Button cmd_OK;
        private Button cmd_Cancel;

        public frm_NewState(Automat aAutomat, bool aUpdate)
        {
            this.InitializeComponent();
            this.mAutomat = aAutomat;
            this.mUpdate = aUpdate;
            // Without a selected state the edit dialog opens empty, and OK then refuses it.
            if (this.mUpdate && this.mAutomat.SelectedState != null)
            {
                this.txt_Name.Text = this.mAutomat.SelectedState.mName;
                this.chk_EndState.Checked = this.mAutomat.SelectedState.mIsEndPoint;
            }
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (this.mUpdate && this.mAutomat.SelectedState == null)
            {
                MessageBox.Show("Select the state to change first.");
                return;
            }
            // UpdateState gets the old name first, so a rename can find the state under the name
            // it had.
            bool tempDone = this.mUpdate
                ? this.mAutomat.UpdateState(this.mAutomat.SelectedState.mName, this.txt_Name.Text, this.chk_EndState.Checked)
                : this.mAutomat.NewState(this.txt_Name.Text, this.chk_EndState.Checked);
            // Any false result is reported as a taken name and keeps the dialog open for another
            // try.
            if (!tempDone)
            {
                MessageBox.Show("The state " + this.txt_Name.Text + " already exists.");
                return;
            }
            this.Close();
        }

        private void cmd_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_Name = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.chk_EndState = new System.Windows.Forms.CheckBox();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.Location = new System.Drawing.Point(9, 15);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(38, 13);
            this.lbl_Name.TabIndex = 0;
            this.lbl_Name.Text = "Name:";
            this.txt_Name.Location = new System.Drawing.Point(74, 12);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(150, 20);
            this.txt_Name.TabIndex = 1;
            this.chk_EndState.AutoSize = true;
            this.chk_EndState.Location = new System.Drawing.Point(74, 38);
            this.chk_EndState.Name = "chk_EndState";
            this.chk_EndState.Size = new System.Drawing.Size(73, 17);
            this.chk_EndState.TabIndex = 2;
            this.chk_EndState.Text = "End State";
            this.chk_EndState.UseVisualStyleBackColor = true;
            this.cmd_OK.Location = new System.Drawing.Point(68, 64);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(75, 23);
            this.cmd_OK.TabIndex = 3;
            this.cmd_OK.Text = "OK";
            this.cmd_OK.UseVisualStyleBackColor = true;
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            this.cmd_Cancel.Location = new System.Drawing.Point(149, 64);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(75, 23);
            this.cmd_Cancel.TabIndex = 4;
            this.cmd_Cancel.Text = "Cancel";
            this.cmd_Cancel.UseVisualStyleBackColor = true;
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(236, 99);
            this.Controls.Add(this.cmd_Cancel);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.chk_EndState);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lbl_Name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_NewState";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "State";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

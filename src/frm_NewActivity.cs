/*
 * Dialog for one pair of states: in add mode it passes the typed symbol to Automat.NewActivity, in
 * update mode it lists the start state's transitions that lead to the end state and changes or
 * removes the one picked. The two state names are fixed at construction and used by every button.
 * Each action closes the dialog only when it went through, so a refused input can be corrected in
 * place.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Automaton
{
    internal class frm_NewActivity : Form
    {
        private Automat mAutomat;
        private String mStartState;
        private String mEndState;
        private IContainer components;
        private Label lbl_Start;
        private Label lbl_StartState;
        private Label lbl_End;
        private Label lbl_EndState;
        private Label lbl_Activity;
        private TextBox txt_Activity;
        private ListBox lst_Activities;
        private Button cmd_OK;
        private Button cmd_Change;
        private Button cmd_Delete;
        private Button cmd_Cancel;

        /// <summary>
        /// With aUpdate false a transition is added; with true the transitions from aStartState to
        /// aEndState are listed to be changed or deleted. An empty symbol is an epsilon transition.
        /// </summary>
        public frm_NewActivity(Automat aAutomat, String aStartState, String aEndState, bool aUpdate)
        {
            this.InitializeComponent();
            this.mAutomat = aAutomat;
            this.mStartState = aStartState;
            this.mEndState = aEndState;
            this.lbl_StartState.Text = aStartState;
            this.lbl_EndState.Text = aEndState;
            this.cmd_OK.Visible = !aUpdate;
            this.lst_Activities.Visible = aUpdate;
            this.cmd_Change.Visible = aUpdate;
            this.cmd_Delete.Visible = aUpdate;
            // In add mode the height is cut to the list's top, 113 of the designed 207, so the
            // hidden list leaves no empty band below the buttons.
            if (!aUpdate)
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.lst_Activities.Top);
            // An unknown start state just leaves the list empty, which SelectedActivity later
            // reports.
            if (aUpdate && this.mAutomat.mStates.ContainsKey(aStartState))
            {
                foreach (Activity activity in this.mAutomat.mStates[aStartState].mActivities)
                {
                    // Transitions are matched to the end state by name, so only the ones between
                    // these two states are offered.
                    if (activity.EndState.mName == aEndState)
                        this.lst_Activities.Items.Add(activity);
                }
            }
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (!this.mAutomat.NewActivity(this.mStartState, this.txt_Activity.Text, this.mEndState))
            {
                MessageBox.Show("The transition cannot be added: it exists already, or its start or end is not a state.");
                return;
            }
            this.Close();
        }

        private void cmd_Change_Click(object sender, EventArgs e)
        {
            Activity activity = this.SelectedActivity();
            if (activity == null)
                return;
            // The picked transition is identified by its Key; a false result keeps the dialog open
            // with the message.
            if (!this.mAutomat.UpdateActivity(activity.Key, this.mStartState, this.txt_Activity.Text, this.mEndState))
            {
                MessageBox.Show("This transition exists already.");
                return;
            }
            this.Close();
        }

        private void cmd_Delete_Click(object sender, EventArgs e)
        {
            Activity activity = this.SelectedActivity();
            if (activity == null)
                return;
            // The list was filled only if the start state existed at construction, and the picked
            // item is the Activity object itself, so Remove takes exactly that entry.
            this.mAutomat.mStates[this.mStartState].mActivities.Remove(activity);
            this.mAutomat.GenerateMidPoints();
            this.Close();
        }

        /// <summary>
        /// Returns the picked transition, or says why there is none and returns null.
        /// </summary>
        private Activity SelectedActivity()
        {
            // Both messages still fall through to the return, which yields null whenever nothing
            // is selected.
            if (this.lst_Activities.Items.Count == 0)
                MessageBox.Show("There is no transition from " + this.mStartState + " to " + this.mEndState + ".");
            else if (this.lst_Activities.SelectedItem == null)
                MessageBox.Show("Select a transition first.");
            return this.lst_Activities.SelectedItem as Activity;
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
            this.lbl_Start = new System.Windows.Forms.Label();
            this.lbl_StartState = new System.Windows.Forms.Label();
            this.lbl_End = new System.Windows.Forms.Label();
            this.lbl_EndState = new System.Windows.Forms.Label();
            this.lbl_Activity = new System.Windows.Forms.Label();
            this.txt_Activity = new System.Windows.Forms.TextBox();
            this.lst_Activities = new System.Windows.Forms.ListBox();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Change = new System.Windows.Forms.Button();
            this.cmd_Delete = new System.Windows.Forms.Button();
            this.cmd_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbl_Start.AutoSize = true;
            this.lbl_Start.Location = new System.Drawing.Point(9, 15);
            this.lbl_Start.Name = "lbl_Start";
            this.lbl_Start.Size = new System.Drawing.Size(60, 13);
            this.lbl_Start.TabIndex = 0;
            this.lbl_Start.Text = "Start State:";
            this.lbl_StartState.Location = new System.Drawing.Point(74, 15);
            this.lbl_StartState.Name = "lbl_StartState";
            this.lbl_StartState.Size = new System.Drawing.Size(150, 13);
            this.lbl_StartState.TabIndex = 1;
            this.lbl_End.AutoSize = true;
            this.lbl_End.Location = new System.Drawing.Point(9, 37);
            this.lbl_End.Name = "lbl_End";
            this.lbl_End.Size = new System.Drawing.Size(57, 13);
            this.lbl_End.TabIndex = 2;
            this.lbl_End.Text = "End State:";
            this.lbl_EndState.Location = new System.Drawing.Point(74, 37);
            this.lbl_EndState.Name = "lbl_EndState";
            this.lbl_EndState.Size = new System.Drawing.Size(150, 13);
            this.lbl_EndState.TabIndex = 3;
            this.lbl_Activity.AutoSize = true;
            this.lbl_Activity.Location = new System.Drawing.Point(9, 61);
            this.lbl_Activity.Name = "lbl_Activity";
            this.lbl_Activity.Size = new System.Drawing.Size(44, 13);
            this.lbl_Activity.TabIndex = 4;
            this.lbl_Activity.Text = "Symbol:";
            this.txt_Activity.Location = new System.Drawing.Point(74, 58);
            this.txt_Activity.Name = "txt_Activity";
            this.txt_Activity.Size = new System.Drawing.Size(150, 20);
            this.txt_Activity.TabIndex = 5;
            this.lst_Activities.DisplayMember = "Name";
            this.lst_Activities.FormattingEnabled = true;
            this.lst_Activities.Location = new System.Drawing.Point(12, 113);
            this.lst_Activities.Name = "lst_Activities";
            this.lst_Activities.Size = new System.Drawing.Size(212, 82);
            this.lst_Activities.TabIndex = 6;
            this.cmd_OK.Location = new System.Drawing.Point(68, 84);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(75, 23);
            this.cmd_OK.TabIndex = 7;
            this.cmd_OK.Text = "OK";
            this.cmd_OK.UseVisualStyleBackColor = true;
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            this.cmd_Change.Location = new System.Drawing.Point(12, 84);
            this.cmd_Change.Name = "cmd_Change";
            this.cmd_Change.Size = new System.Drawing.Size(64, 23);
            this.cmd_Change.TabIndex = 8;
            this.cmd_Change.Text = "Change";
            this.cmd_Change.UseVisualStyleBackColor = true;
            this.cmd_Change.Click += new System.EventHandler(this.cmd_Change_Click);
            this.cmd_Delete.Location = new System.Drawing.Point(82, 84);
            this.cmd_Delete.Name = "cmd_Delete";
            this.cmd_Delete.Size = new System.Drawing.Size(61, 23);
            this.cmd_Delete.TabIndex = 9;
            this.cmd_Delete.Text = "Delete";
            this.cmd_Delete.UseVisualStyleBackColor = true;
            this.cmd_Delete.Click += new System.EventHandler(this.cmd_Delete_Click);
            this.cmd_Cancel.Location = new System.Drawing.Point(149, 84);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(75, 23);
            this.cmd_Cancel.TabIndex = 10;
            this.cmd_Cancel.Text = "Cancel";
            this.cmd_Cancel.UseVisualStyleBackColor = true;
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(236, 207);
            this.Controls.Add(this.cmd_Cancel);
            this.Controls.Add(this.cmd_Delete);
            this.Controls.Add(this.cmd_Change);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.lst_Activities);
            this.Controls.Add(this.txt_Activity);
            this.Controls.Add(this.lbl_Activity);
            this.Controls.Add(this.lbl_EndState);
            this.Controls.Add(this.lbl_End);
            this.Controls.Add(this.lbl_StartState);
            this.Controls.Add(this.lbl_Start);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_NewActivity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activity";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows an automaton's states and transitions in a list box and then enumerates the words it
 * accepts. Listing lines carry four leading spaces. The Start handler then runs Test, a
 * depth-first walk from the start state that appends each activity's key and records a word,
 * prefixed with three spaces, on end states. Find uses that prefix to locate a word.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Automaton
{
    internal class frm_Test : Form
    {
        /// <summary>
        /// Assigned once in the constructor and read by the Start handler.
        /// </summary>
        private Automat mAutomat;
        private IContainer components;
        private Label lbl_WordSize;
        private Button cmd_Test;
        private TextBox txt_WordSize;
        private ListBox lst_Words;
        private TextBox txt_Find;
        private Button cmd_Find;
        private Label lbl_FindWords;
        private Label lbl_Count;
        private TextBox txt_MaxWords;
        private Label lbl_MaxWords;

        /// <summary>
        /// Lists the states and the "state - activity - target" transition lines; words appear only
        /// after Start.
        /// </summary>
        public frm_Test(Automat aAutomat)
        {
            this.InitializeComponent();
            this.mAutomat = aAutomat;
            this.lst_Words.Items.Add("States:");
            foreach (State state in this.mAutomat.mStates.Values)
                this.lst_Words.Items.Add("    " + state.mName);
            this.lst_Words.Items.Add("");
            this.lst_Words.Items.Add("Activities:");
            foreach (State state in this.mAutomat.mStates.Values)
            {
                foreach (Activity activity in state.mActivities)
                    this.lst_Words.Items.Add("    " + state.mName + " - " + activity.Name + " - " + activity.EndState.mName);
            }
        }

        /// <summary>
        /// Depth-first search in which aWordLength counts the transitions taken, and aWordsCount,
        /// passed by ref, is one tally shared by every branch.
        /// </summary>
        private void Test(
          State aState,
          string aWord,
          int aWordLength,
          int aMaxWordLength,
          int aMaxWords,
          ref int aWordsCount)
        {
            // Once the tally reaches the limit, every remaining branch returns immediately.
            if (aWordsCount >= aMaxWords)
                return;
            // Contains drops a word reached again by another path, so it is listed and counted
            // once.
            if (aState.mIsEndPoint && !this.lst_Words.Items.Contains("   " + aWord) && aWord.Length <= aMaxWordLength)
            {
                ++aWordsCount;
                this.lst_Words.Items.Add("   " + aWord);
            }
            // The depth cap also ends paths whose keys leave the word's length unchanged; with a
            // limit of 5, a path stops after 50 transitions.
            if (aWord.Length > aMaxWordLength || aWordLength > aMaxWordLength * 10)
                return;
            foreach (Activity activity in aState.mActivities)
                this.Test(activity.EndState, aWord + activity.Key, aWordLength + 1, aMaxWordLength, aMaxWords, ref aWordsCount);
        }

        private void cmd_Test_Click(object sender, EventArgs e)
        {
            // Controls stay disabled for the synchronous walk and are re-enabled after either
            // branch.
            this.Disable();
            int tempWordSize;
            int tempMaxWords;
            // Both fields must parse; otherwise nothing is cleared and a message is shown.
            if (int.TryParse(this.txt_WordSize.Text, out tempWordSize) && int.TryParse(this.txt_MaxWords.Text, out tempMaxWords))
            {
                this.lst_Words.Items.Clear();
                this.lst_Words.Items.Add("States:");
                foreach (State state in this.mAutomat.mStates.Values)
                    this.lst_Words.Items.Add("    " + state.mName);
                this.lst_Words.Items.Add("");
                this.lst_Words.Items.Add("Activities:");
                foreach (State state in this.mAutomat.mStates.Values)
                {
                    foreach (Activity activity in state.mActivities)
                        this.lst_Words.Items.Add("    " + state.mName + " - " + activity.Name + " - " + activity.EndState.mName);
                }
                this.lst_Words.Items.Add("");
                this.lst_Words.Items.Add("Words length " + this.txt_WordSize.Text + ", max " + this.txt_MaxWords.Text + " Words:");
                int tempWordsCount = 0;
                // The walk begins with an empty word, so a start state that is an end point adds
                // the empty word.
                this.Test(this.mAutomat.StartState, "", 0, tempWordSize, tempMaxWords, ref tempWordsCount);
                this.lbl_Count.Text = tempWordsCount.ToString();
            }
            else
                MessageBox.Show("Enter e valid word size.");
            this.Enable();
        }

        private void cmd_Find_Click(object sender, EventArgs e)
        {
            // Matches only generated words, because listing lines use four spaces instead of
            // three.
            if (!this.lst_Words.Items.Contains("   " + this.txt_Find.Text))
                return;
            this.lst_Words.SelectedIndex = this.lst_Words.Items.IndexOf("   " + this.txt_Find.Text);
        }

        private void Disable()
        {
            this.cmd_Test.Enabled = false;
            this.cmd_Find.Enabled = false;
            this.txt_MaxWords.Enabled = false;
            this.txt_WordSize.Enabled = false;
            this.lbl_WordSize.Enabled = false;
            this.lbl_FindWords.Enabled = false;
            this.lbl_Count.Enabled = false;
            this.lbl_MaxWords.Enabled = false;
        }

        private void Enable()
        {
            this.cmd_Test.Enabled = true;
            this.cmd_Find.Enabled = true;
            this.txt_MaxWords.Enabled = true;
            this.txt_WordSize.Enabled = true;
            this.lbl_WordSize.Enabled = true;
            this.lbl_FindWords.Enabled = true;
            this.lbl_Count.Enabled = true;
            this.lbl_MaxWords.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Start and Find handlers and sets the default word size of 5 and the default
        /// word maximum of 1000.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_WordSize = new System.Windows.Forms.Label();
            this.cmd_Test = new System.Windows.Forms.Button();
            this.txt_WordSize = new System.Windows.Forms.TextBox();
            this.lst_Words = new System.Windows.Forms.ListBox();
            this.txt_Find = new System.Windows.Forms.TextBox();
            this.cmd_Find = new System.Windows.Forms.Button();
            this.lbl_FindWords = new System.Windows.Forms.Label();
            this.lbl_Count = new System.Windows.Forms.Label();
            this.txt_MaxWords = new System.Windows.Forms.TextBox();
            this.lbl_MaxWords = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lbl_WordSize.AutoSize = true;
            this.lbl_WordSize.Location = new System.Drawing.Point(9, 15);
            this.lbl_WordSize.Name = "lbl_WordSize";
            this.lbl_WordSize.Size = new System.Drawing.Size(59, 13);
            this.lbl_WordSize.TabIndex = 0;
            this.lbl_WordSize.Text = "Word Size:";
            this.cmd_Test.Location = new System.Drawing.Point(367, 10);
            this.cmd_Test.Name = "cmd_Test";
            this.cmd_Test.Size = new System.Drawing.Size(75, 23);
            this.cmd_Test.TabIndex = 1;
            this.cmd_Test.Text = "Start";
            this.cmd_Test.UseVisualStyleBackColor = true;
            this.cmd_Test.Click += new System.EventHandler(this.cmd_Test_Click);
            this.txt_WordSize.Location = new System.Drawing.Point(74, 12);
            this.txt_WordSize.Name = "txt_WordSize";
            this.txt_WordSize.Size = new System.Drawing.Size(100, 20);
            this.txt_WordSize.TabIndex = 2;
            this.txt_WordSize.Text = "5";
            this.lst_Words.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lst_Words.FormattingEnabled = true;
            this.lst_Words.Location = new System.Drawing.Point(12, 51);
            this.lst_Words.Name = "lst_Words";
            this.lst_Words.Size = new System.Drawing.Size(429, 212);
            this.lst_Words.TabIndex = 3;
            this.txt_Find.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txt_Find.Location = new System.Drawing.Point(74, 281);
            this.txt_Find.Name = "txt_Find";
            this.txt_Find.Size = new System.Drawing.Size(100, 20);
            this.txt_Find.TabIndex = 6;
            this.cmd_Find.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmd_Find.Location = new System.Drawing.Point(180, 279);
            this.cmd_Find.Name = "cmd_Find";
            this.cmd_Find.Size = new System.Drawing.Size(75, 23);
            this.cmd_Find.TabIndex = 5;
            this.cmd_Find.Text = "Find";
            this.cmd_Find.UseVisualStyleBackColor = true;
            this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
            this.lbl_FindWords.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lbl_FindWords.AutoSize = true;
            this.lbl_FindWords.Location = new System.Drawing.Point(9, 284);
            this.lbl_FindWords.Name = "lbl_FindWords";
            this.lbl_FindWords.Size = new System.Drawing.Size(59, 13);
            this.lbl_FindWords.TabIndex = 4;
            this.lbl_FindWords.Text = "Find Word:";
            this.lbl_Count.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Count.Location = new System.Drawing.Point(381, 284);
            this.lbl_Count.Name = "lbl_Count";
            this.lbl_Count.Size = new System.Drawing.Size(60, 13);
            this.lbl_Count.TabIndex = 8;
            this.lbl_Count.Text = "0";
            this.lbl_Count.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.txt_MaxWords.Location = new System.Drawing.Point(261, 12);
            this.txt_MaxWords.Name = "txt_MaxWords";
            this.txt_MaxWords.Size = new System.Drawing.Size(100, 20);
            this.txt_MaxWords.TabIndex = 10;
            this.txt_MaxWords.Text = "1000";
            this.lbl_MaxWords.AutoSize = true;
            this.lbl_MaxWords.Location = new System.Drawing.Point(196, 15);
            this.lbl_MaxWords.Name = "lbl_MaxWords";
            this.lbl_MaxWords.Size = new System.Drawing.Size(64, 13);
            this.lbl_MaxWords.TabIndex = 9;
            this.lbl_MaxWords.Text = "Max Words:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 316);
            this.Controls.Add(this.txt_MaxWords);
            this.Controls.Add(this.lbl_MaxWords);
            this.Controls.Add(this.lbl_Count);
            this.Controls.Add(this.txt_Find);
            this.Controls.Add(this.cmd_Find);
            this.Controls.Add(this.lbl_FindWords);
            this.Controls.Add(this.lst_Words);
            this.Controls.Add(this.txt_WordSize);
            this.Controls.Add(this.cmd_Test);
            this.Controls.Add(this.lbl_WordSize);
            this.MinimumSize = new System.Drawing.Size(460, 300);
            this.Name = "frm_Test";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automaton Test";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

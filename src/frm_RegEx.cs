using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Automaton
{
    internal class frm_RegEx : Form
    {
        /// <summary>
        /// The epsilon-NFA is built into this automat, beginning at its start state.
        /// </summary>
        private Automat mAutomat;
        private String mExpression;
        private int mPosition;
        private int mNextState = 1;
        private IContainer components;
        private Label lbl_RegEx;
        private TextBox txt_RegEx;
        private Button cmd_OK;
        private Button cmd_Cancel;

        public frm_RegEx(Automat aAutomat)
        {
            this.InitializeComponent();
            this.mAutomat = aAutomat;
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (!this.ReadRegEx(this.txt_RegEx.Text))
            {
                MessageBox.Show("The parentheses of the expression do not match.");
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Builds an epsilon-NFA for aExpression from the start state and marks its final state as
        /// an end state. Returns false, with the automat unchanged, when the parentheses do not
        /// match.
        /// </summary>
        internal bool ReadRegEx(String aExpression)
        {
            int depth = 0;
            foreach (char tempChar in aExpression)
            {
                if ((Operation) tempChar == Operation.Open)
                    depth++;
                else if ((Operation) tempChar == Operation.Close && --depth < 0)
                    return false;
            }
            if (depth != 0)
                return false;

            this.mExpression = aExpression;
            this.mPosition = 0;
            String endState = this.ReadAlternation(this.mAutomat.StartState.mName);
            this.mAutomat.mStates[endState].mIsEndPoint = true;
            return true;
        }

        /// <summary>
        /// The operator at the current position; past the end it is no operator.
        /// </summary>
        private Operation Peek()
        {
            return this.mPosition < this.mExpression.Length ? (Operation) this.mExpression[this.mPosition] : (Operation) 0;
        }

        /// <summary>
        /// Adds a state under the next free name Zn and returns the name.
        /// </summary>
        private String NewState()
        {
            while (!this.mAutomat.NewState("Z" + this.mNextState, false))
                this.mNextState++;
            return "Z" + this.mNextState;
        }

        /// <summary>
        /// Reads concatenations separated by |, each from aStartState, and joins their ends in a
        /// new state by epsilon transitions. Returns the state where the part ends.
        /// </summary>
        private String ReadAlternation(String aStartState)
        {
            String endState = this.ReadConcatenation(aStartState);
            if (this.Peek() != Operation.Alternation)
                return endState;
            String joinState = this.NewState();
            this.mAutomat.NewActivity(endState, "", joinState);
            while (this.Peek() == Operation.Alternation)
            {
                this.mPosition++;
                this.mAutomat.NewActivity(this.ReadConcatenation(aStartState), "", joinState);
            }
            return joinState;
        }

        /// <summary>
        /// Chains factors until | or ) or the end; nothing read stands for the empty word.
        /// </summary>
        private String ReadConcatenation(String aStartState)
        {
            String endState = aStartState;
            while (this.Peek() != (Operation) 0 && this.Peek() != Operation.Alternation && this.Peek() != Operation.Close)
            {
                // A star with nothing before it repeats the empty word, which changes nothing.
                if (this.Peek() == Operation.Kleene)
                    this.mPosition++;
                else
                    endState = this.ReadFactor(endState);
            }
            return endState;
        }

        /// <summary>
        /// Reads one symbol or one group in parentheses, with the stars behind it. A starred part
        /// gets a state of its own, entered by an epsilon transition, so the loop back to it
        /// cannot reach other transitions of aStartState.
        /// </summary>
        private String ReadFactor(String aStartState)
        {
            int depth = 0;
            int end = this.mPosition;
            do
            {
                if ((Operation) this.mExpression[end] == Operation.Open)
                    depth++;
                else if ((Operation) this.mExpression[end] == Operation.Close)
                    depth--;
                end++;
            } while (depth > 0);
            bool isKleene = end < this.mExpression.Length && (Operation) this.mExpression[end] == Operation.Kleene;

            String startState = aStartState;
            if (isKleene)
            {
                startState = this.NewState();
                this.mAutomat.NewActivity(aStartState, "", startState);
            }

            String endState;
            if (this.Peek() == Operation.Open)
            {
                this.mPosition++;
                endState = this.ReadAlternation(startState);
            }
            else
            {
                endState = this.NewState();
                this.mAutomat.NewActivity(startState, this.mExpression[this.mPosition].ToString(), endState);
            }
            this.mPosition++;

            while (this.Peek() == Operation.Kleene)
                this.mPosition++;
            if (isKleene)
            {
                this.mAutomat.NewActivity(endState, "", startState);
                endState = startState;
            }
            return endState;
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
            this.lbl_RegEx = new System.Windows.Forms.Label();
            this.txt_RegEx = new System.Windows.Forms.TextBox();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbl_RegEx.AutoSize = true;
            this.lbl_RegEx.Location = new System.Drawing.Point(9, 15);
            this.lbl_RegEx.Name = "lbl_RegEx";
            this.lbl_RegEx.Size = new System.Drawing.Size(61, 13);
            this.lbl_RegEx.TabIndex = 0;
            this.lbl_RegEx.Text = "Expression:";
            this.txt_RegEx.Location = new System.Drawing.Point(74, 12);
            this.txt_RegEx.Name = "txt_RegEx";
            this.txt_RegEx.Size = new System.Drawing.Size(200, 20);
            this.txt_RegEx.TabIndex = 1;
            this.cmd_OK.Location = new System.Drawing.Point(118, 41);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(75, 23);
            this.cmd_OK.TabIndex = 2;
            this.cmd_OK.Text = "OK";
            this.cmd_OK.UseVisualStyleBackColor = true;
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            this.cmd_Cancel.Location = new System.Drawing.Point(199, 41);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(75, 23);
            this.cmd_Cancel.TabIndex = 3;
            this.cmd_Cancel.Text = "Cancel";
            this.cmd_Cancel.UseVisualStyleBackColor = true;
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 76);
            this.Controls.Add((Control) this.cmd_Cancel);
            this.Controls.Add((Control) this.cmd_OK);
            this.Controls.Add((Control) this.txt_RegEx);
            this.Controls.Add((Control) this.lbl_RegEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_RegEx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Read Regular Expression";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

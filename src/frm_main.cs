/*
 * Main window of an automaton editor: it draws an Automat into a zoomable picture box, lets the
 * user select and drag states with the mouse, and routes buttons to dialogs and Automat
 * operations. mAutomat holds the model, mMouseState holds the state being dragged, and mScale is
 * the zoom factor. Paint applies mScale as a transform, and the mouse handlers divide it back out,
 * so the automaton always works in unzoomed coordinates. A press hit-tests and selects, a move
 * drags, and a release drops the state and resizes the scroll area. Most handlers that change the
 * model end with DisplayUpdate, which sizes the scrollable panel and repaints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Automaton
{
    public class frm_main : System.Windows.Forms.Form
    {
        // Automat
        private Automat mAutomat = null;
        /// <summary>
        /// The state under the cursor at mouse down. ClickState sets it, and a release or a click
        /// on empty space clears it, as do loading and a successful optimize. While it is non-null,
        /// MouseMove moves its mid point with the cursor.
        /// </summary>
        private State mMouseState = null;
        // Windows Forms Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pic_main;
        private System.Windows.Forms.Panel pnl_main;
        private System.Windows.Forms.Button cmd_NewState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmd_NewActivity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox grp_New;
        private System.Windows.Forms.Button cmd_UpdateStateName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmd_UpdateActName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cmd_ReadRegEx;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button cmd_Test;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_Margin;
        private System.Windows.Forms.TextBox txt_Space;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_Radius;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button cmd_Change;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox combo_Zoom;
        private System.Windows.Forms.Button cmd_Delete;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button cmd_Save;
        private System.Windows.Forms.Button cmd_Load;
        private System.Windows.Forms.Button cmd_Optimize;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button cmd_Clear;
        private System.Windows.Forms.Button cmd_Regen;
        private System.Windows.Forms.CheckBox chk_Background;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_SelectedState;
        private System.Windows.Forms.Label lbl_EndState;
        private System.Windows.Forms.Label lbl_StartState;
        // Paint settings
        private int RADIUS = 40;
        /// <summary>
        /// The three paint settings are read from the text boxes in the constructor, Clear and
        /// Change. A text that fails to parse leaves the previous value in place.
        /// </summary>
        private int SPACE = 150;
        private int MARGIN = 80;
        /// <summary>
        /// Zoom factor, equal to the combo box percentage divided by 100; 1 means unzoomed.
        /// </summary>
        private float mScale = 1;

        public frm_main()
        {
            InitializeComponent();

            // Set default zoom value
            combo_Zoom.SelectedIndex = combo_Zoom.Items.IndexOf("100");
            // Each setting is taken from its text box only when it parses as an integer. With the
            // designer text "75", MARGIN becomes 75 and replaces its initializer of 80.
            int temp = 0;
            // Setting the margin
            if (int.TryParse(txt_Margin.Text, out temp))
            {
                MARGIN = temp;
            }
            // Setting the space
            if (int.TryParse(txt_Space.Text, out temp))
            {
                SPACE = temp;
            }
            // Setting the radius
            if (int.TryParse(txt_Radius.Text, out temp))
            {
                RADIUS = temp;
            }

            // Create new automat
            mAutomat = new Automat("Z0", MARGIN, SPACE, RADIUS);
            // Sizes the scroll area for the new automaton and paints it.
            DisplayUpdate();
        }


        /// <summary>
        /// Automaton coordinates are drawn through a scale transform. At mScale 1.5, a mid point at
        /// (100,100) lands on pixel (150,150).
        /// </summary>
        private void pic_main_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Set zoom
            e.Graphics.ScaleTransform(mScale, mScale);
            // The transform must already be set here, because everything Paint draws on this
            // Graphics is scaled by it.
            mAutomat.Paint(e.Graphics);
        }

        /// <summary>
        /// Finds the state under the cursors position on 
        /// a clicking action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_main_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stays null when no state is hit. The loop has no break, so when hit boxes overlap,
            // the last match in mStates.Values wins.
            State state = null;
            System.Drawing.PointF startPoint;
            System.Drawing.PointF endPoint;

            // Find a fitting state
            foreach (State aState in mAutomat.mStates.Values)
            {
                startPoint = new System.Drawing.PointF(aState.mMidPointX - mAutomat.RADIUS,
                    aState.mMidPointY - mAutomat.RADIUS);
                endPoint = new System.Drawing.PointF(aState.mMidPointX + mAutomat.RADIUS,
                    aState.mMidPointY + mAutomat.RADIUS);
                // The hit box is the square around the mid point, and its edges are excluded. With
                // RADIUS 40 and mid point (100,100), the range is 60 to 140 on each axis. At
                // mScale 1.5, a click at pixel X 180 maps to 120, which is inside.
                if (e.X / mScale > startPoint.X && e.X / mScale < endPoint.X && e.Y / mScale > startPoint.Y && e.Y / mScale < endPoint.Y)
                {
                    // Fitting state found
                    state = aState;
                }
            }

            // if found 
            if (state != null)
            {
                // Selects the state and also starts dragging it.
                ClickState(state);
            }
            else
            {
                // Reset selected event
                mAutomat.SelectedState = null;
                // Clicking empty space clears both the selection and any drag.
                mMouseState = null;
            }
            // Redraw
            this.pic_main.Refresh();
        }

        /// <summary>
        /// Called when a state was clicked.
        /// </summary>
        /// <param name="aNewState">Clicked state</param>
        private void ClickState(State aNewState)
        {
            // If a state was already selected
            if (mAutomat.SelectedState != null)
            {
                // if the last selected state was the start of an activity
                // the clicked state becomes the end
                if (lbl_StartState.Text == mAutomat.SelectedState.mName)
                {
                    // Successive clicks alternate between start and end. Click A and start is A.
                    // Click B: start equals the selected A, so end becomes B. Click C: start A no
                    // longer equals the selected B, so start becomes C and the pair begins again.
                    lbl_EndState.Text = aNewState.mName;
                }
                else
                {
                    // set new starting state
                    lbl_StartState.Text = aNewState.mName;
                }
            }
            else
            {
                // set new starting state
                lbl_StartState.Text = aNewState.mName;
            }
            // set the new selected state
            mAutomat.SelectedState = aNewState;
            // Setting the drag state here lets MouseMove move the state from the very next move.
            mMouseState = aNewState;
            lbl_SelectedState.Text = aNewState.mName;
        }

        /// <summary>
        /// On mouse up, the dragged state is released.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_main_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ends the drag. DisplayUpdate then recomputes the scroll area, because the state may
            // have been moved past the old size.
            mMouseState = null;
            // Resizes the scroll area and repaints after the drag.
            DisplayUpdate();
        }

        /// <summary>
        /// Redraws when the cursor was moved and
        /// updates the selected state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_main_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mMouseState != null)
            {
                // The cursor position is divided by the zoom and truncated. At 1.5, pixel X 301
                // gives 200.
                mMouseState.mMidPointX = (int)(e.X / mScale);
                mMouseState.mMidPointY = (int)(e.Y / mScale);
            }
            // Repaints on every move, with or without a drag.
            this.pic_main.Refresh();
        }

        private void cmd_NewState_Click(object sender, System.EventArgs e)
        {
            // Creating a state and changing a state's name use the same dialog. Only the
            // last argument differs.
            frm_NewState aNewState = new frm_NewState(mAutomat, false);
            // The dialog is modal and works directly on mAutomat. A form shown with ShowDialog is
            // not disposed on close, hence the explicit Dispose.
            aNewState.ShowDialog();
            aNewState.Dispose();
            DisplayUpdate();
        }

        private void cmd_NewActivity_Click(object sender, System.EventArgs e)
        {
            // The start and end state names come from the labels that ClickState fills. They are
            // empty text until states have been clicked.
            frm_NewActivity aNewActivity = new frm_NewActivity(mAutomat, lbl_StartState.Text, lbl_EndState.Text, false);
            aNewActivity.ShowDialog();
            aNewActivity.Dispose();
            DisplayUpdate();
        }

        private void cmd_UpdateStateName_Click(object sender, System.EventArgs e)
        {
            frm_NewState aNewState = new frm_NewState(mAutomat, true);
            aNewState.ShowDialog();
            aNewState.Dispose();
            DisplayUpdate();
        }

        private void cmd_UpdateActName_Click(object sender, System.EventArgs e)
        {
            // The same dialog as cmd_NewActivity_Click, with the last argument true. The button is
            // labelled Change / Delete.
            frm_NewActivity aNewActivity = new frm_NewActivity(mAutomat, lbl_StartState.Text, lbl_EndState.Text, true);
            aNewActivity.ShowDialog();
            aNewActivity.Dispose();
            DisplayUpdate();
        }

        /// <summary>
        /// Regenerates the mid points and
        /// refreshes the display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_Regen_Click(object sender, System.EventArgs e)
        {
            // Recomputes the positions of all states, replacing any placement made by dragging.
            mAutomat.GenerateMidPoints();
            DisplayUpdate();
        }

        /// <summary>
        /// Loads a XML file and displays the result.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_Load_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Read automat
                mMouseState = null;
                // The automaton object is kept and fills itself from the file, so the scroll area
                // is resized from its new contents.
                mAutomat.ReadXML(openFileDialog.FileName);
                DisplayUpdate();
            }
        }

        /// <summary>
        /// Stores the automat in XML format or in bitmap or JPEG format.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_Save_Click(object sender, System.EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Is the file an XML file
                if (saveFileDialog.FileName.Contains(".xml"))
                {
                    // The format is chosen by substring, not by extension: a name that contains
                    // ".xml" is written as XML.
                    mAutomat.SaveXML(saveFileDialog.FileName);
                }
                else
                {
                    // The file should be a bitmap
                    System.Drawing.Bitmap offScreenBitmap = new System.Drawing.Bitmap(this.pic_main.Width, this.pic_main.Height);
                    // tell our picbox to draw to it's buffer
                    this.pic_main.DrawToBitmap(offScreenBitmap, new System.Drawing.Rectangle(0, 0, this.pic_main.Width, this.pic_main.Height));
                    // The image is the picture box as it is shown, at its current size and zoom,
                    // including the background image when that is enabled.
                    if (saveFileDialog.FileName.Contains(".bmp"))
                    {
                        // save the image to disk
                        offScreenBitmap.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    // is the file a JPEG
                    if (saveFileDialog.FileName.Contains(".jpg"))
                    {
                        // save the image to disk
                        offScreenBitmap.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    // Releases the bitmap's GDI resources once it is written.
                    offScreenBitmap.Dispose();
                }
            }
        }

        private void cmd_Clear_Click(object sender, System.EventArgs e)
        {
            // Rereads the settings so the new, empty automaton uses the current text box values.
            int temp = 0;
            // Setting the margin
            if (int.TryParse(txt_Margin.Text, out temp))
            {
                MARGIN = temp;
            }
            // Setting the space
            if (int.TryParse(txt_Space.Text, out temp))
            {
                SPACE = temp;
            }
            // Setting the radius
            if (int.TryParse(txt_Radius.Text, out temp))
            {
                RADIUS = temp;
            }
            // Replaces the whole model with a new one, built with the same first argument as in
            // the constructor.
            mAutomat = new Automat("Z0", MARGIN, SPACE, RADIUS);
            DisplayUpdate();
        }

        private void cmd_Test_Click(object sender, System.EventArgs e)
        {
            // Only runs the test dialog on mAutomat; no redraw follows.
            frm_Test aForm = new frm_Test(mAutomat);
            aForm.ShowDialog();
            aForm.Dispose();
        }

        private void cmd_ReadRegEx_Click(object sender, System.EventArgs e)
        {
            // The dialog receives mAutomat and may rebuild it, so DisplayUpdate runs afterwards.
            frm_RegEx aForm = new frm_RegEx(mAutomat);
            aForm.ShowDialog();
            aForm.Dispose();
            DisplayUpdate();
        }

        private void cmd_Delete_Click(object sender, System.EventArgs e)
        {
            // The state to delete is found by the name in lbl_SelectedState, as ClickState set it.
            mAutomat.DeleteState(lbl_SelectedState.Text);
            mAutomat.SelectedState = null;
            DisplayUpdate();
        }

        private void cmd_Optimize_Click(object sender, System.EventArgs e)
        {
            // Optimize reports success as a bool. Only on success is the drag reference dropped
            // and the view redrawn.
            if (mAutomat.Optimize())
            {
                this.mMouseState = null;
                DisplayUpdate();
            }
            else
                MessageBox.Show("There was a error while converting NFA to DFA.");
        }

        private void cmd_Change_Click(object sender, System.EventArgs e)
        {
            int temp = 0;
            // Setting the margin
            if (int.TryParse(txt_Margin.Text, out temp))
            {
                MARGIN = temp;
            }
            // Setting the space
            if (int.TryParse(txt_Space.Text, out temp))
            {
                SPACE = temp;
            }
            // Setting the radius
            if (int.TryParse(txt_Radius.Text, out temp))
            {
                RADIUS = temp;
            }
            // The new settings are passed on before the mid points are regenerated.
            mAutomat.ChangeSettings(MARGIN, SPACE, RADIUS);
            mAutomat.GenerateMidPoints();

            // This repeats chk_Background_CheckedChanged, so the background matches the box even
            // when the checkbox did not change.
            // The replaced image is released, because each load below makes a new one.
            if (this.pic_main.BackgroundImage != null)
                this.pic_main.BackgroundImage.Dispose();
            if (chk_Background.Checked)
            {
                System.ComponentModel.ComponentResourceManager resources =
                    new System.ComponentModel.ComponentResourceManager(typeof(frm_main));
                this.pic_main.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_main.BackgroundImage")));
            }
            else
                this.pic_main.BackgroundImage = null;

            DisplayUpdate();
        }

        private void chk_Background_CheckedChanged(object sender, System.EventArgs e)
        {
            // The replaced image is released, because each load below makes a new one.
            if (this.pic_main.BackgroundImage != null)
                this.pic_main.BackgroundImage.Dispose();
            if (chk_Background.Checked)
            {
                System.ComponentModel.ComponentResourceManager resources =
                    new System.ComponentModel.ComponentResourceManager(typeof(frm_main));
                this.pic_main.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_main.BackgroundImage")));
            }
            else
                this.pic_main.BackgroundImage = null;
        }

        private void combo_Zoom_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A selected "75" gives 75 / 100f = 0.75.
            mScale = (int.Parse(combo_Zoom.SelectedItem.ToString()) / 100f);
            DisplayUpdate();
            // DisplayUpdate repaints only when mAutomat exists, so this Refresh still repaints
            // when it is null.
            pic_main.Refresh();
        }

        /// <summary>
        /// Refreshes the display and updates the scrollbars.
        /// </summary>
        public void DisplayUpdate()
        {
            // The null check covers calls made while mAutomat is not yet assigned.
            if (mAutomat != null)
            {
                // The scroll area is the automaton's extent scaled by the zoom. MaxWidth 800 at
                // 0.75 gives 600 pixels.
                pnl_main.AutoScrollMinSize = new System.Drawing.Size((int)(mAutomat.MaxWidth * mScale), (int)(mAutomat.MaxHeight * mScale));
                pic_main.Refresh();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when disposing is true; otherwise only the base
            // class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_main));
            this.pic_main = new System.Windows.Forms.PictureBox();
            this.pnl_main = new System.Windows.Forms.Panel();
            this.cmd_NewState = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmd_NewActivity = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.grp_New = new System.Windows.Forms.GroupBox();
            this.lbl_SelectedState = new System.Windows.Forms.Label();
            this.cmd_Delete = new System.Windows.Forms.Button();
            this.cmd_UpdateStateName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_EndState = new System.Windows.Forms.Label();
            this.lbl_StartState = new System.Windows.Forms.Label();
            this.cmd_UpdateActName = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmd_Optimize = new System.Windows.Forms.Button();
            this.cmd_Test = new System.Windows.Forms.Button();
            this.cmd_ReadRegEx = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Margin = new System.Windows.Forms.TextBox();
            this.txt_Space = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_Radius = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmd_Change = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.combo_Zoom = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmd_Save = new System.Windows.Forms.Button();
            this.cmd_Load = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmd_Clear = new System.Windows.Forms.Button();
            this.cmd_Regen = new System.Windows.Forms.Button();
            this.chk_Background = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).BeginInit();
            this.pnl_main.SuspendLayout();
            this.grp_New.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pic_main
            // 
            this.pic_main.BackColor = System.Drawing.Color.White;
            this.pic_main.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_main.BackgroundImage")));
            this.pic_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_main.Location = new System.Drawing.Point(0, 0);
            this.pic_main.Name = "pic_main";
            this.pic_main.Size = new System.Drawing.Size(647, 459);
            this.pic_main.TabIndex = 0;
            this.pic_main.TabStop = false;
            this.pic_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_main_MouseDown);
            this.pic_main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_main_MouseMove);
            this.pic_main.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_main_Paint);
            this.pic_main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_main_MouseUp);
            // 
            // pnl_main
            // 
            this.pnl_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_main.AutoScroll = true;
            this.pnl_main.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_main.Controls.Add(this.pic_main);
            this.pnl_main.Location = new System.Drawing.Point(12, 12);
            this.pnl_main.Name = "pnl_main";
            this.pnl_main.Size = new System.Drawing.Size(651, 463);
            this.pnl_main.TabIndex = 1;
            // 
            // cmd_NewState
            // 
            this.cmd_NewState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_NewState.Location = new System.Drawing.Point(7, 19);
            this.cmd_NewState.Name = "cmd_NewState";
            this.cmd_NewState.Size = new System.Drawing.Size(153, 23);
            this.cmd_NewState.TabIndex = 4;
            this.cmd_NewState.Text = "New State";
            this.cmd_NewState.UseVisualStyleBackColor = true;
            this.cmd_NewState.Click += new System.EventHandler(this.cmd_NewState_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Start State:";
            // 
            // cmd_NewActivity
            // 
            this.cmd_NewActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_NewActivity.Location = new System.Drawing.Point(6, 19);
            this.cmd_NewActivity.Name = "cmd_NewActivity";
            this.cmd_NewActivity.Size = new System.Drawing.Size(153, 23);
            this.cmd_NewActivity.TabIndex = 7;
            this.cmd_NewActivity.Text = "New Activity";
            this.cmd_NewActivity.UseVisualStyleBackColor = true;
            this.cmd_NewActivity.Click += new System.EventHandler(this.cmd_NewActivity_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "End State:";
            // 
            // grp_New
            // 
            this.grp_New.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grp_New.Controls.Add(this.lbl_SelectedState);
            this.grp_New.Controls.Add(this.cmd_Delete);
            this.grp_New.Controls.Add(this.cmd_UpdateStateName);
            this.grp_New.Controls.Add(this.cmd_NewState);
            this.grp_New.Controls.Add(this.label1);
            this.grp_New.Location = new System.Drawing.Point(669, 12);
            this.grp_New.Name = "grp_New";
            this.grp_New.Size = new System.Drawing.Size(166, 101);
            this.grp_New.TabIndex = 14;
            this.grp_New.TabStop = false;
            this.grp_New.Text = "State";
            // 
            // lbl_SelectedState
            // 
            this.lbl_SelectedState.Location = new System.Drawing.Point(46, 51);
            this.lbl_SelectedState.Name = "lbl_SelectedState";
            this.lbl_SelectedState.Size = new System.Drawing.Size(112, 13);
            this.lbl_SelectedState.TabIndex = 10;
            // 
            // cmd_Delete
            // 
            this.cmd_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Delete.Location = new System.Drawing.Point(7, 71);
            this.cmd_Delete.Name = "cmd_Delete";
            this.cmd_Delete.Size = new System.Drawing.Size(74, 23);
            this.cmd_Delete.TabIndex = 9;
            this.cmd_Delete.Text = "Delete";
            this.cmd_Delete.UseVisualStyleBackColor = true;
            this.cmd_Delete.Click += new System.EventHandler(this.cmd_Delete_Click);
            // 
            // cmd_UpdateStateName
            // 
            this.cmd_UpdateStateName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_UpdateStateName.Location = new System.Drawing.Point(86, 71);
            this.cmd_UpdateStateName.Name = "cmd_UpdateStateName";
            this.cmd_UpdateStateName.Size = new System.Drawing.Size(74, 23);
            this.cmd_UpdateStateName.TabIndex = 7;
            this.cmd_UpdateStateName.Text = "Change";
            this.cmd_UpdateStateName.UseVisualStyleBackColor = true;
            this.cmd_UpdateStateName.Click += new System.EventHandler(this.cmd_UpdateStateName_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "State:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lbl_EndState);
            this.groupBox1.Controls.Add(this.lbl_StartState);
            this.groupBox1.Controls.Add(this.cmd_UpdateActName);
            this.groupBox1.Controls.Add(this.cmd_NewActivity);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(669, 119);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(166, 124);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Activity";
            // 
            // lbl_EndState
            // 
            this.lbl_EndState.Location = new System.Drawing.Point(69, 73);
            this.lbl_EndState.Name = "lbl_EndState";
            this.lbl_EndState.Size = new System.Drawing.Size(89, 13);
            this.lbl_EndState.TabIndex = 17;
            // 
            // lbl_StartState
            // 
            this.lbl_StartState.Location = new System.Drawing.Point(69, 51);
            this.lbl_StartState.Name = "lbl_StartState";
            this.lbl_StartState.Size = new System.Drawing.Size(89, 13);
            this.lbl_StartState.TabIndex = 16;
            // 
            // cmd_UpdateActName
            // 
            this.cmd_UpdateActName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_UpdateActName.Location = new System.Drawing.Point(49, 93);
            this.cmd_UpdateActName.Name = "cmd_UpdateActName";
            this.cmd_UpdateActName.Size = new System.Drawing.Size(111, 23);
            this.cmd_UpdateActName.TabIndex = 14;
            this.cmd_UpdateActName.Text = "Change / Delete";
            this.cmd_UpdateActName.UseVisualStyleBackColor = true;
            this.cmd_UpdateActName.Click += new System.EventHandler(this.cmd_UpdateActName_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cmd_Optimize);
            this.groupBox2.Controls.Add(this.cmd_Test);
            this.groupBox2.Controls.Add(this.cmd_ReadRegEx);
            this.groupBox2.Location = new System.Drawing.Point(669, 249);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(166, 79);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Special";
            // 
            // cmd_Optimize
            // 
            this.cmd_Optimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Optimize.Location = new System.Drawing.Point(8, 19);
            this.cmd_Optimize.Name = "cmd_Optimize";
            this.cmd_Optimize.Size = new System.Drawing.Size(73, 23);
            this.cmd_Optimize.TabIndex = 14;
            this.cmd_Optimize.Text = "NFA to DFA";
            this.cmd_Optimize.UseVisualStyleBackColor = true;
            this.cmd_Optimize.Click += new System.EventHandler(this.cmd_Optimize_Click);
            // 
            // cmd_Test
            // 
            this.cmd_Test.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Test.Location = new System.Drawing.Point(85, 19);
            this.cmd_Test.Name = "cmd_Test";
            this.cmd_Test.Size = new System.Drawing.Size(73, 23);
            this.cmd_Test.TabIndex = 13;
            this.cmd_Test.Text = "Test";
            this.cmd_Test.UseVisualStyleBackColor = true;
            this.cmd_Test.Click += new System.EventHandler(this.cmd_Test_Click);
            // 
            // cmd_ReadRegEx
            // 
            this.cmd_ReadRegEx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_ReadRegEx.Location = new System.Drawing.Point(6, 48);
            this.cmd_ReadRegEx.Name = "cmd_ReadRegEx";
            this.cmd_ReadRegEx.Size = new System.Drawing.Size(152, 23);
            this.cmd_ReadRegEx.TabIndex = 12;
            this.cmd_ReadRegEx.Text = "Read Regular Expression";
            this.cmd_ReadRegEx.UseVisualStyleBackColor = true;
            this.cmd_ReadRegEx.Click += new System.EventHandler(this.cmd_ReadRegEx_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            this.openFileDialog.Filter = "XML files|*.xml";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "XML files|*.xml|BMP files|*.bmp|JPEG files|*.jpg";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(124, 486);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Margin:";
            // 
            // txt_Margin
            // 
            this.txt_Margin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txt_Margin.Location = new System.Drawing.Point(172, 483);
            this.txt_Margin.Name = "txt_Margin";
            this.txt_Margin.Size = new System.Drawing.Size(50, 20);
            this.txt_Margin.TabIndex = 18;
            this.txt_Margin.Text = "75";
            // 
            // txt_Space
            // 
            this.txt_Space.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txt_Space.Location = new System.Drawing.Point(290, 483);
            this.txt_Space.Name = "txt_Space";
            this.txt_Space.Size = new System.Drawing.Size(50, 20);
            this.txt_Space.TabIndex = 20;
            this.txt_Space.Text = "150";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(242, 486);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Space:";
            // 
            // txt_Radius
            // 
            this.txt_Radius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txt_Radius.Location = new System.Drawing.Point(411, 483);
            this.txt_Radius.Name = "txt_Radius";
            this.txt_Radius.Size = new System.Drawing.Size(50, 20);
            this.txt_Radius.TabIndex = 22;
            this.txt_Radius.Text = "40";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(363, 486);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Radius:";
            // 
            // cmd_Change
            // 
            this.cmd_Change.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmd_Change.Location = new System.Drawing.Point(12, 481);
            this.cmd_Change.Name = "cmd_Change";
            this.cmd_Change.Size = new System.Drawing.Size(94, 23);
            this.cmd_Change.TabIndex = 23;
            this.cmd_Change.Text = "Change";
            this.cmd_Change.UseVisualStyleBackColor = true;
            this.cmd_Change.Click += new System.EventHandler(this.cmd_Change_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(491, 486);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 13);
            this.label9.TabIndex = 24;
            this.label9.Text = "Zoom:";
            // 
            // combo_Zoom
            // 
            this.combo_Zoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.combo_Zoom.FormattingEnabled = true;
            this.combo_Zoom.Items.AddRange(new object[] {
            "200",
            "150",
            "125",
            "100",
            "90",
            "80",
            "75",
            "50"});
            this.combo_Zoom.Location = new System.Drawing.Point(534, 483);
            this.combo_Zoom.Name = "combo_Zoom";
            this.combo_Zoom.Size = new System.Drawing.Size(84, 21);
            this.combo_Zoom.TabIndex = 26;
            this.combo_Zoom.SelectedIndexChanged += new System.EventHandler(this.combo_Zoom_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.cmd_Save);
            this.groupBox3.Controls.Add(this.cmd_Load);
            this.groupBox3.Location = new System.Drawing.Point(669, 419);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(166, 54);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Load / Safe";
            // 
            // cmd_Save
            // 
            this.cmd_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Save.Location = new System.Drawing.Point(87, 19);
            this.cmd_Save.Name = "cmd_Save";
            this.cmd_Save.Size = new System.Drawing.Size(72, 23);
            this.cmd_Save.TabIndex = 12;
            this.cmd_Save.Text = "Save As";
            this.cmd_Save.UseVisualStyleBackColor = true;
            this.cmd_Save.Click += new System.EventHandler(this.cmd_Save_Click);
            // 
            // cmd_Load
            // 
            this.cmd_Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Load.Location = new System.Drawing.Point(8, 19);
            this.cmd_Load.Name = "cmd_Load";
            this.cmd_Load.Size = new System.Drawing.Size(73, 23);
            this.cmd_Load.TabIndex = 11;
            this.cmd_Load.Text = "Load";
            this.cmd_Load.UseVisualStyleBackColor = true;
            this.cmd_Load.Click += new System.EventHandler(this.cmd_Load_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.cmd_Clear);
            this.groupBox4.Controls.Add(this.cmd_Regen);
            this.groupBox4.Location = new System.Drawing.Point(669, 334);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(166, 79);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Functions";
            // 
            // cmd_Clear
            // 
            this.cmd_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Clear.Location = new System.Drawing.Point(8, 19);
            this.cmd_Clear.Name = "cmd_Clear";
            this.cmd_Clear.Size = new System.Drawing.Size(151, 23);
            this.cmd_Clear.TabIndex = 13;
            this.cmd_Clear.Text = "Clear";
            this.cmd_Clear.UseVisualStyleBackColor = true;
            this.cmd_Clear.Click += new System.EventHandler(this.cmd_Clear_Click);
            // 
            // cmd_Regen
            // 
            this.cmd_Regen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Regen.Location = new System.Drawing.Point(8, 48);
            this.cmd_Regen.Name = "cmd_Regen";
            this.cmd_Regen.Size = new System.Drawing.Size(151, 23);
            this.cmd_Regen.TabIndex = 12;
            this.cmd_Regen.Text = "Regenerate Mid Points";
            this.cmd_Regen.UseVisualStyleBackColor = true;
            this.cmd_Regen.Click += new System.EventHandler(this.cmd_Regen_Click);
            // 
            // chk_Background
            // 
            this.chk_Background.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chk_Background.AutoSize = true;
            this.chk_Background.Checked = true;
            this.chk_Background.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Background.Location = new System.Drawing.Point(669, 485);
            this.chk_Background.Name = "chk_Background";
            this.chk_Background.Size = new System.Drawing.Size(84, 17);
            this.chk_Background.TabIndex = 29;
            this.chk_Background.Text = "Background";
            this.chk_Background.UseVisualStyleBackColor = true;
            this.chk_Background.CheckedChanged += new System.EventHandler(this.chk_Background_CheckedChanged);
            // 
            // frm_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 515);
            this.Controls.Add(this.chk_Background);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.combo_Zoom);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cmd_Change);
            this.Controls.Add(this.txt_Radius);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txt_Space);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_Margin);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grp_New);
            this.Controls.Add(this.pnl_main);
            this.MinimumSize = new System.Drawing.Size(811, 549);
            this.Name = "frm_main";
            this.Text = "Automaton Designer";
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).EndInit();
            this.pnl_main.ResumeLayout(false);
            this.grp_New.ResumeLayout(false);
            this.grp_New.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

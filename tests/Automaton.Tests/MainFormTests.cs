/*
 * Checks the main window's buttons, layout fields, zoom, mouse handling, file loading and
 * conversion against the automat it shows. UI.ShowMain opens the form and UI.AutomatOf reads its
 * current automat, which tests fetch again after a command. Mouse events are sent as raw
 * coordinates through UI.Mouse.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Automaton.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void Clear_LeavesOnlyTheStartStateZ0()
        {
            using (frm_main tempForm = UI.ShowMain())
            {
                // A second end state is added first so Clear has something to remove.
                UI.AutomatOf(tempForm).NewState("Z1", true);
                UI.Click(tempForm, "cmd_Clear");
                Automat tempAutomat = UI.AutomatOf(tempForm);
                Assert.Equal(new[] { "Z0" }, tempAutomat.mStates.Keys.ToArray());
                // The remaining Z0 must also be the StartState object, not a copy with the same
                // name.
                Assert.Same(tempAutomat.mStates["Z0"], tempAutomat.StartState);
            }
        }

        [Fact]
        public void RegenerateMidPoints_PutsAMovedStateBack()
        {
            using (frm_main tempForm = UI.ShowMain())
            {
                Automat tempAutomat = UI.AutomatOf(tempForm);
                tempAutomat.NewState("Z1", false);
                tempAutomat.NewActivity("Z0", "a", "Z1");
                State tempState = tempAutomat.mStates["Z1"];
                // The position laid out after NewActivity is stored so Regen can be checked to
                // bring Z1 back to it from (500, 400).
                int tempX = tempState.mMidPointX, tempY = tempState.mMidPointY;
                tempState.mMidPointX = 500;
                tempState.mMidPointY = 400;
                UI.Click(tempForm, "cmd_Regen");
                Assert.Equal(new[] { tempX, tempY }, new[] { tempState.mMidPointX, tempState.mMidPointY });
            }
        }

        [Fact]
        public void Delete_RemovesTheClickedStateAndItsIncomingTransitions()
        {
            using (frm_main tempForm = UI.ShowMain())
            {
                Automat tempAutomat = UI.AutomatOf(tempForm);
                tempAutomat.NewState("Z1", false);
                tempAutomat.NewState("Z2", false);
                tempAutomat.NewActivity("Z0", "a", "Z1");
                tempAutomat.NewActivity("Z0", "b", "Z2");
                tempAutomat.NewActivity("Z2", "c", "Z1");
                // Z1 has incoming transitions from Z0 on a and from Z2 on c; deleting it must drop
                // both and keep Z0 on b to Z2.
                UI.ClickState(tempForm, tempAutomat.mStates["Z1"]);
                UI.Click(tempForm, "cmd_Delete");
                Assert.Equal(new[] { "Z0", "Z2" }, tempAutomat.mStates.Keys.ToArray());
                Assert.Equal(new[] { "b" }, tempAutomat.mStates["Z0"].mActivities.Select(a => a.Key).ToArray());
                Assert.Empty(tempAutomat.mStates["Z2"].mActivities);

                // Deleting the start state is expected to leave Z0 in place as StartState.
                UI.ClickState(tempForm, tempAutomat.StartState);
                UI.Click(tempForm, "cmd_Delete");
                Assert.Same(tempAutomat.mStates["Z0"], tempAutomat.StartState);
            }
        }

        [Fact]
        public void Change_LaysOutWithMarginSpaceAndRadius_AndBackgroundFollowsTheCheckBox()
        {
            using (frm_main tempForm = UI.ShowMain())
            {
                Automat tempAutomat = UI.AutomatOf(tempForm);
                tempAutomat.NewState("Z1", false);
                tempAutomat.NewActivity("Z0", "a", "Z1");
                UI.Get<TextBox>(tempForm, "txt_Margin").Text = "20";
                UI.Get<TextBox>(tempForm, "txt_Space").Text = "100";
                UI.Get<TextBox>(tempForm, "txt_Radius").Text = "30";
                UI.Click(tempForm, "cmd_Change");
                Assert.Equal(30, tempAutomat.RADIUS);
                // With margin 20, space 100 and radius 30, Z0 is expected at x 50, which is 20 +
                // 30, at y 20, and Z1 one space further at x 150.
                Assert.Equal(new[] { 50, 20 }, new[] { tempAutomat.StartState.mMidPointX, tempAutomat.StartState.mMidPointY });
                Assert.Equal(new[] { 150, 20 }, new[] { tempAutomat.mStates["Z1"].mMidPointX, tempAutomat.mStates["Z1"].mMidPointY });

                PictureBox tempPicture = UI.Get<PictureBox>(tempForm, "pic_main");
                Assert.NotNull(tempPicture.BackgroundImage);
                // Clearing the check box drops the image at once, while checking it again needs
                // Change before the image is back.
                UI.Get<CheckBox>(tempForm, "chk_Background").Checked = false;
                Assert.Null(tempPicture.BackgroundImage);
                UI.Get<CheckBox>(tempForm, "chk_Background").Checked = true;
                UI.Click(tempForm, "cmd_Change");
                Assert.NotNull(tempPicture.BackgroundImage);
            }
        }

        [Fact]
        public void Zoom_ScalesTheScrollAreaAndTheHitTest()
        {
            using (frm_main tempForm = UI.ShowMain())
            {
                Automat tempAutomat = UI.AutomatOf(tempForm);
                ComboBox tempZoom = UI.Get<ComboBox>(tempForm, "combo_Zoom");
                // Zoom 200 must double the scroll area taken from MaxWidth and MaxHeight.
                tempZoom.SelectedIndex = tempZoom.Items.IndexOf("200");
                Assert.Equal(new System.Drawing.Size(tempAutomat.MaxWidth * 2, tempAutomat.MaxHeight * 2), UI.Get<Panel>(tempForm, "pnl_main").AutoScrollMinSize);
                // The click is sent at twice Z0's midpoint, so the hit test must divide by the
                // zoom to select Z0.
                UI.Mouse(tempForm, "OnMouseDown", tempAutomat.StartState.mMidPointX * 2, tempAutomat.StartState.mMidPointY * 2);
                Assert.Equal("Z0", UI.Get<Label>(tempForm, "lbl_SelectedState").Text);
            }
        }

        [Fact]
        public void SaveAsXml_LoadsBackStatesEndFlagsTransitionsAndStartState()
        {
            // A new Guid file name in the temp folder is used, and the finally block deletes the
            // file even when an assertion fails.
            String tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                Automat tempSaved = new Automat("Z0");
                tempSaved.NewState("Z1", true);
                tempSaved.NewActivity("Z0", "a", "Z1");
                tempSaved.NewActivity("Z1", "", "Z0");
                // Renaming Z0 to S makes the saved start state differ from the default name, so
                // loading must take it from the file.
                tempSaved.UpdateState("Z0", "S", false);
                tempSaved.SaveXML(tempPath);

                using (frm_main tempForm = UI.ShowMain())
                {
                    Automat tempAutomat = UI.AutomatOf(tempForm);
                    tempAutomat.ReadXML(tempPath);
                    // Keys are sorted since only the set of states is checked, not their order.
                    Assert.Equal(new[] { "S", "Z1" }, tempAutomat.mStates.Keys.OrderBy(k => k).ToArray());
                    Assert.Same(tempAutomat.mStates["S"], tempAutomat.StartState);
                    Assert.True(tempAutomat.mStates["Z1"].mIsEndPoint);
                    Assert.False(tempAutomat.mStates["S"].mIsEndPoint);
                    Assert.Same(tempAutomat.mStates["Z1"], tempAutomat.mStates["S"].GetActivity("a", tempAutomat.mStates["Z1"]).EndState);
                    Assert.NotNull(tempAutomat.mStates["Z1"].GetActivity("", tempAutomat.mStates["S"]));

                    // The start attribute is pointed at X, which names no state; loading that file
                    // is expected to keep S as start.
                    File.WriteAllText(tempPath, File.ReadAllText(tempPath).Replace("StartState=\"S\"", "StartState=\"X\""));
                    tempAutomat.ReadXML(tempPath);
                    Assert.Same(tempAutomat.mStates["S"], tempAutomat.StartState);
                }
            }
            finally
            {
                File.Delete(tempPath);
            }
        }

        [Fact]
        public void NfaToDfa_GivesTheSubsetStatesAndEndFlags()
        {
            using (frm_main tempForm = UI.ShowMain())
            {
                Automat tempAutomat = UI.AutomatOf(tempForm);
                tempAutomat.NewState("Z1", false);
                tempAutomat.NewState("Z2", true);
                // The NFA: Z0 goes by ε to Z1, Z1 by a to itself and to Z2, Z2 by b to Z0, and
                // only Z2 is an end state.
                tempAutomat.NewActivity("Z0", "", "Z1");
                tempAutomat.NewActivity("Z1", "a", "Z1");
                tempAutomat.NewActivity("Z1", "a", "Z2");
                tempAutomat.NewActivity("Z2", "b", "Z0");
                UI.Click(tempForm, "cmd_Optimize");

                // The automat is fetched again after Optimize instead of reusing tempAutomat.
                Automat tempDfa = UI.AutomatOf(tempForm);
                // Traced: the start closure of Z0 is {Z0, Z1}; on a, Z1 reaches Z1 and Z2, giving
                // {Z1, Z2}, which holds the end state Z2; from there a gives {Z1, Z2} again and b
                // reaches Z0, whose closure is {Z0, Z1}. The subset states are expected to be
                // named by their members joined with commas.
                Assert.Equal(new[] { "Z0,Z1", "Z1,Z2" }, tempDfa.mStates.Keys.OrderBy(k => k).ToArray());
                Assert.Same(tempDfa.mStates["Z0,Z1"], tempDfa.StartState);
                Assert.False(tempDfa.mStates["Z0,Z1"].mIsEndPoint);
                Assert.True(tempDfa.mStates["Z1,Z2"].mIsEndPoint);
                // No transition on b from the start: the empty subset gets no dead state.
                Assert.Equal(new[] { "a:Z1,Z2" }, tempDfa.mStates["Z0,Z1"].mActivities.Select(a => a.Key + ":" + a.EndState.mName).ToArray());
                Assert.Equal(new[] { "a:Z1,Z2", "b:Z0,Z1" }, tempDfa.mStates["Z1,Z2"].mActivities.Select(a => a.Key + ":" + a.EndState.mName).OrderBy(k => k).ToArray());
            }
        }

        [Fact]
        public void TestDialog_ListsWordsUpToSizeAndMaximum_AndFindsAWord()
        {
            Automat tempAutomat = new Automat("Z0");
            tempAutomat.NewState("Z1", true);
            tempAutomat.NewActivity("Z0", "a", "Z1");
            tempAutomat.NewActivity("Z1", "b", "Z1");
            // Z0 on a to the end state Z1, which loops on b, accepts a followed by any number of
            // b, so up to length 3 that is a, ab and abb.
            Assert.Equal(new[] { "a", "ab", "abb" }, UI.Words(tempAutomat, 3));

            using (frm_Test tempForm = new frm_Test(tempAutomat))
            {
                tempForm.Show();
                // Word size 5 would allow five words, a up to abbbb, but the maximum of 2 caps the
                // count shown.
                UI.Get<TextBox>(tempForm, "txt_WordSize").Text = "5";
                UI.Get<TextBox>(tempForm, "txt_MaxWords").Text = "2";
                UI.Click(tempForm, "cmd_Test");
                Assert.Equal("2", UI.Get<Label>(tempForm, "lbl_Count").Text);
                UI.Get<TextBox>(tempForm, "txt_Find").Text = "ab";
                UI.Click(tempForm, "cmd_Find");
                // The found word is expected as three spaces and ab, five characters like the word
                // size 5.
                Assert.Equal("   ab", UI.Get<ListBox>(tempForm, "lst_Words").SelectedItem);
            }
        }

        [Fact]
        public void ClickingTwoStatesSetsStartAndEnd_AndDraggingMovesAState()
        {
            using (frm_main tempForm = UI.ShowMain())
            {
                Automat tempAutomat = UI.AutomatOf(tempForm);
                tempAutomat.NewState("Z1", false);
                State tempState = tempAutomat.mStates["Z1"];
                // The first clicked state fills the start label and the second the end label.
                UI.ClickState(tempForm, tempAutomat.StartState);
                UI.ClickState(tempForm, tempState);
                Assert.Equal("Z0", UI.Get<Label>(tempForm, "lbl_StartState").Text);
                Assert.Equal("Z1", UI.Get<Label>(tempForm, "lbl_EndState").Text);

                // Pressing on Z1's midpoint and moving to (300, 250) drags it there; the move to
                // (10, 10) after the button is up must not move it.
                UI.Mouse(tempForm, "OnMouseDown", tempState.mMidPointX, tempState.mMidPointY);
                UI.Mouse(tempForm, "OnMouseMove", 300, 250);
                UI.Mouse(tempForm, "OnMouseUp", 300, 250);
                UI.Mouse(tempForm, "OnMouseMove", 10, 10);
                Assert.Equal(new[] { 300, 250 }, new[] { tempState.mMidPointX, tempState.mMidPointY });
            }
        }
    }
}

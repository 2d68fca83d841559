/*
 * Drives the state, transition and expression dialogs through their named controls with the UI
 * helpers, then checks the automat each dialog changed. The helpers TwoStates, Activity and
 * ReadRegEx build the usual setup, so each test states only its input and the expected states,
 * transitions or accepted words.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Automaton.Tests
{
    public class DialogTests
    {
        [Fact]
        public void NewState_AddsAnEndState()
        {
            Automat tempAutomat = new Automat("Z0");
            using (frm_NewState tempForm = new frm_NewState(tempAutomat, false))
            {
                tempForm.Show();
                UI.Get<TextBox>(tempForm, "txt_Name").Text = "Z1";
                UI.Get<CheckBox>(tempForm, "chk_EndState").Checked = true;
                UI.Click(tempForm, "cmd_OK");
            }
            Assert.True(tempAutomat.mStates["Z1"].mIsEndPoint);
        }

        [Fact]
        public void ChangeState_RenamesTheSelectedStateAndClearsItsEndFlag()
        {
            Automat tempAutomat = new Automat("Z0");
            tempAutomat.NewState("Z1", true);
            tempAutomat.NewActivity("Z0", "a", "Z1");
            // The edit dialog works on SelectedState, so it must be set before the form is built,
            // as the constructor reads it.
            tempAutomat.SelectedState = tempAutomat.mStates["Z1"];
            using (frm_NewState tempForm = new frm_NewState(tempAutomat, true))
            {
                tempForm.Show();
                Assert.Equal("Z1", UI.Get<TextBox>(tempForm, "txt_Name").Text);
                Assert.True(UI.Get<CheckBox>(tempForm, "chk_EndState").Checked);
                UI.Get<TextBox>(tempForm, "txt_Name").Text = "Q";
                UI.Get<CheckBox>(tempForm, "chk_EndState").Checked = false;
                UI.Click(tempForm, "cmd_OK");
            }
            Assert.Equal(new[] { "Z0", "Q" }, tempAutomat.mStates.Keys.ToArray());
            Assert.False(tempAutomat.mStates["Q"].mIsEndPoint);
            // The incoming transition from Z0 must end at the renamed State object itself, not at
            // a new one.
            Assert.Same(tempAutomat.mStates["Q"], tempAutomat.mStates["Z0"].mActivities[0].EndState);
        }

        private static Automat TwoStates()
        {
            Automat tempAutomat = new Automat("Z0");
            tempAutomat.NewState("Z1", false);
            return tempAutomat;
        }

        /// <summary>
        /// Opens the dialog for Z0 to Z1; in update mode it picks the first listed transition
        /// before typing the symbol and clicking aButton.
        /// </summary>
        private static void Activity(Automat aAutomat, bool aUpdate, String aSymbol, String aButton)
        {
            using (frm_NewActivity tempForm = new frm_NewActivity(aAutomat, "Z0", "Z1", aUpdate))
            {
                tempForm.Show();
                if (aUpdate)
                    UI.Get<ListBox>(tempForm, "lst_Activities").SelectedIndex = 0;
                UI.Get<TextBox>(tempForm, "txt_Activity").Text = aSymbol;
                UI.Click(tempForm, aButton);
            }
        }

        [Fact]
        public void NewActivity_AddsASymbolAndAnEpsilonTransition()
        {
            Automat tempAutomat = TwoStates();
            Activity(tempAutomat, false, "a", "cmd_OK");
            Activity(tempAutomat, false, "", "cmd_OK");
            // An empty symbol is expected to show as ɛ in Name, while both transitions end at Z1.
            Assert.Equal(new[] { "a", "ɛ" }, tempAutomat.mStates["Z0"].mActivities.Select(a => a.Name).ToArray());
            Assert.All(tempAutomat.mStates["Z0"].mActivities, a => Assert.Same(tempAutomat.mStates["Z1"], a.EndState));
        }

        [Fact]
        public void ChangeActivity_ReplacesThePickedSymbol()
        {
            Automat tempAutomat = TwoStates();
            tempAutomat.NewActivity("Z0", "a", "Z1");
            // The symbol b must replace a in the only transition, as seen in its Key.
            Activity(tempAutomat, true, "b", "cmd_Change");
            Assert.Equal(new[] { "b" }, tempAutomat.mStates["Z0"].mActivities.Select(a => a.Key).ToArray());
        }

        [Fact]
        public void DeleteActivity_RemovesThePickedTransition()
        {
            Automat tempAutomat = TwoStates();
            tempAutomat.NewActivity("Z0", "a", "Z1");
            // Delete ignores the typed symbol, so an empty one is passed.
            Activity(tempAutomat, true, "", "cmd_Delete");
            Assert.Empty(tempAutomat.mStates["Z0"].mActivities);
        }

        /// <summary>
        /// Reads aExpression into a fresh automat with start Z0 through the dialog's OK button.
        /// </summary>
        private static Automat ReadRegEx(String aExpression)
        {
            Automat tempAutomat = new Automat("Z0");
            using (frm_RegEx tempForm = new frm_RegEx(tempAutomat))
            {
                tempForm.Show();
                UI.Get<TextBox>(tempForm, "txt_RegEx").Text = aExpression;
                UI.Click(tempForm, "cmd_OK");
            }
            return tempAutomat;
        }

        [Fact]
        public void ReadRegEx_BuildsAnNfaForTheLanguage_AndItsDfaAcceptsTheSameWords()
        {
            String[] tempWords = { "a", "ab", "abb", "abc", "ac", "acb", "acc" };
            Automat tempAutomat = ReadRegEx("a(b|c)*");
            // UI.Words with 3 gives the accepted words up to length 3 in ordinal order: a, then a
            // followed by one or two of b or c, seven words in all.
            Assert.Equal(tempWords, UI.Words(tempAutomat, 3));
            // Optimize must return true and leave the same seven words.
            Assert.True(tempAutomat.Optimize());
            Assert.Equal(tempWords, UI.Words(tempAutomat, 3));
        }

        [Theory]
        [InlineData("ab|c", "ab c")]       // | binds looser than concatenation
        [InlineData("ab*", "a ab abb")]    // * binds tighter than concatenation
        [InlineData("(ab)*c", "abc c")]    // the star's empty word
        [InlineData("(a|)b", "ab b")]      // an empty alternative is epsilon
        public void ReadRegEx_FollowsTheRulesOfTheExpression(String aExpression, String aWords)
        {
            // The expected words are sorted ordinally to match UI.Words, so "(ab)*c" expects abc
            // before c.
            Assert.Equal(aWords.Split(' ').OrderBy(w => w, StringComparer.Ordinal), UI.Words(ReadRegEx(aExpression), 3));
        }

        [Fact]
        public void ReadRegEx_RefusesUnmatchedParenthesesAndChangesNothing()
        {
            Automat tempAutomat = new Automat("Z0");
            using (frm_RegEx tempForm = new frm_RegEx(tempAutomat))
            {
                // ReadRegEx is called without showing the form, and neither an unclosed nor an
                // early closing parenthesis may add a state or a transition.
                Assert.False(tempForm.ReadRegEx("(ab"));
                Assert.False(tempForm.ReadRegEx("a)(b"));
            }
            Assert.Single(tempAutomat.mStates);
            Assert.Empty(tempAutomat.StartState.mActivities);
        }
    }
}

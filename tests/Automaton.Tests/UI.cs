/*
 * Test helpers that open frm_main and frm_Test, find controls by name anywhere in a form, click
 * buttons, and call the drawing box's protected mouse handlers through reflection. AutomatOf reads
 * the main form's private automaton field. The assembly attribute turns off parallel test runs, so
 * forms are driven one at a time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Automaton.Tests
{
    /// <summary>
    /// Drives the forms as a user would: shown, controls found by name, buttons clicked.
    /// </summary>
    internal static class UI
    {
        public static T Get<T>(Form aForm, String aName) where T : Control
        {
            // Find searches nested controls too; with no match, indexing [0] throws, and the cast
            // throws if the control has another type.
            return (T)aForm.Controls.Find(aName, true)[0];
        }

        public static void Click(Form aForm, String aName)
        {
            Get<Button>(aForm, aName).PerformClick();
        }

        public static frm_main ShowMain()
        {
            frm_main tempForm = new frm_main();
            // Show returns at once rather than blocking as a modal dialog would, so the test keeps
            // control.
            tempForm.Show();
            return tempForm;
        }

        public static Automat AutomatOf(frm_main aForm)
        {
            // The field is looked up by name, so if frm_main has no instance field mAutomat,
            // GetField returns null and this line throws.
            return (Automat)typeof(frm_main).GetField("mAutomat", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aForm);
        }

        /// <summary>
        /// Raises a mouse event of the drawing ("OnMouseDown", "OnMouseMove", "OnMouseUp") at a pixel.
        /// </summary>
        public static void Mouse(frm_main aForm, String aEvent, int aX, int aY)
        {
            // OnMouseDown and its siblings are protected on Control, hence the NonPublic lookup;
            // each event is a single left click at (aX, aY).
            typeof(Control).GetMethod(aEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Get<PictureBox>(aForm, "pic_main"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, aX, aY, 0) });
        }

        public static void ClickState(frm_main aForm, State aState)
        {
            Mouse(aForm, "OnMouseDown", aState.mMidPointX, aState.mMidPointY);
            Mouse(aForm, "OnMouseUp", aState.mMidPointX, aState.mMidPointY);
        }

        /// <summary>
        /// The words that the Test dialog lists for a word size, sorted.
        /// </summary>
        public static List<String> Words(Automat aAutomat, int aWordSize)
        {
            using (frm_Test tempForm = new frm_Test(aAutomat))
            {
                tempForm.Show();
                Get<TextBox>(tempForm, "txt_WordSize").Text = aWordSize.ToString();
                Click(tempForm, "cmd_Test");
                List<String> tempWords = new List<String>();
                foreach (String tempItem in Get<ListBox>(tempForm, "lst_Words").Items)
                {
                    // Only items indented by exactly three spaces count as words; "   ab" yields
                    // "ab", while a four-space item is skipped.
                    if (tempItem.StartsWith("   ") && !tempItem.StartsWith("    "))
                        tempWords.Add(tempItem.Substring(3));
                }
                // Ordinal sorting keeps the order culture-independent, so callers can compare
                // against a fixed list.
                tempWords.Sort(String.CompareOrdinal);
                return tempWords;
            }
        }
    }
}

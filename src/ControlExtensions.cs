/*
 * Walks a WinForms control tree and replaces user-visible strings with the result of
 * Translator.Tr. TranslateChildren translates the root's own Text and collects every descendant
 * through the recursive ListAllChildren. It then hands each descendant to the private Translate,
 * which decides by control type what to rewrite: plain Text, grid column headers, strip items and
 * their tooltips, or combo box items. Exceptions are swallowed both per control and for the whole
 * pass, so a failure leaves the UI partly translated instead of surfacing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FMReaderRO.Properties;

namespace FMReaderRO
{
    public static class ControlExtensions
    {
        /// <summary>
        /// The walk is depth-first and pre-order: each child is added before its own descendants.
        /// The list holds the whole subtree except the root itself.
        /// </summary>
        public static List<Control> ListAllChildren(this Control control)
        {
            List<Control> children = new List<Control>();
            if (control.Controls != null)
            {
                foreach (Control _ctrl in control.Controls)
                {
                    children.Add(_ctrl);
                    children.AddRange(ListAllChildren(_ctrl));
                }
            }
            return children;
        }

        public static void TranslateChildren(this Control control)
        {
            try
            {
                // The root's Text is translated here directly because ListAllChildren does not
                // include the root.
                control.Text = Translator.Tr(control.Text);
                List<Control> children = control.ListAllChildren();
                // Descendants are visited in order of their current Text. OrderBy sorts the whole
                // list once before the first item, so renaming controls during the loop does not
                // reorder it.
                foreach (var _ww in children.OrderBy(c => c.Text))
                {
                    // A control that throws is skipped, so the remaining ones are still
                    // translated.
                    try
                    {
                        _ww.Translate();
                    }
                    catch
                    {

                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only the listed control types are changed; any other control keeps its text. For strip
        /// drop-down buttons only their direct drop-down items are translated, so deeper submenus
        /// stay as they are.
        /// </summary>
        private static void Translate(this Control control)
        {
            if (control is Label || control is CheckBox || control is Button || control is GroupBox || control is RadioButton || control is TabPage)
            {
                control.Text = Translator.Tr(control.Text);
            }
            else if (control is DataGridView)
            {
                DataGridView dgv = (DataGridView)control;
                if (dgv.Columns != null)
                {
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        string text = dgv.Columns[i].HeaderText;
                        // Empty headers are skipped rather than passed to the translator.
                        if (!string.IsNullOrEmpty(text)) dgv.Columns[i].HeaderText = Translator.Tr(text);
                    }
                }
            }
            else if (control is ToolStrip)
            {
                ToolStrip ts = (ToolStrip)control;
                if (ts.Items != null && ts.Items.Count > 0)
                {
                    for (int i = 0; i < ts.Items.Count; i++)
                    {
                        // Each item's Text and ToolTipText go through the translator, and a
                        // drop-down button's direct children get the same treatment.
                        ts.Items[i].Text = Translator.Tr(ts.Items[i].Text);
                        ts.Items[i].ToolTipText = Translator.Tr(ts.Items[i].ToolTipText);
                        if (ts.Items[i] is ToolStripDropDownButton)
                        {
                            ToolStripDropDownButton tsddb = (ToolStripDropDownButton)ts.Items[i];
                            for (int c = 0; c < tsddb.DropDownItems.Count; c++)
                            {
                                tsddb.DropDownItems[c].Text = Translator.Tr(tsddb.DropDownItems[c].Text);
                                tsddb.DropDownItems[c].ToolTipText = Translator.Tr(tsddb.DropDownItems[c].ToolTipText);
                            }
                        }
                    }

                }
            }
            else if (control is StatusStrip)
            {
                StatusStrip ss = (StatusStrip)control;
                if (ss.Items != null && ss.Items.Count > 0)
                {
                    for (int i = 0; i < ss.Items.Count; i++)
                    {
                        ss.Items[i].Text = Translator.Tr(ss.Items[i].Text);
                        ss.Items[i].ToolTipText = Translator.Tr(ss.Items[i].ToolTipText);
                        if (ss.Items[i] is ToolStripDropDownButton)
                        {
                            ToolStripDropDownButton tsddb = (ToolStripDropDownButton)ss.Items[i];
                            for (int c = 0; c < tsddb.DropDownItems.Count; c++)
                            {
                                tsddb.DropDownItems[c].Text = Translator.Tr(tsddb.DropDownItems[c].Text);
                                tsddb.DropDownItems[c].ToolTipText = Translator.Tr(tsddb.DropDownItems[c].ToolTipText);
                            }
                        }
                    }
                }
            }
            else if (control is ComboBox)
            {
                ComboBox cb = (ComboBox)control;
                if (cb.Items != null)
                {
                    for (int i = 0; i < cb.Items.Count; i++)
                    {
                        // Each item is replaced by its translated string form. After this runs, a
                        // non-string item becomes a plain string and loses its original object.
                        string text = cb.Items[i].ToString();
                        if (!string.IsNullOrEmpty(text)) cb.Items[i] = Translator.Tr(text);
                    }
                }
            }
            // Invalidate(false) repaints only this control, not its children; each child gets its
            // own call when it is visited.
            control.Invalidate(false);
        }
    }
}

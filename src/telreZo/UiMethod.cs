/*
 * Static helpers for driving Windows Forms controls from any thread, plus text measuring, border
 * painting and image comparison. Most setters and getters follow one pattern: when InvokeRequired
 * is true, the method wraps itself in a matching private delegate and re-enters through
 * Control.Invoke, which blocks until the UI thread has run it; on the UI thread it works directly.
 * Several setters skip the assignment when the value is unchanged, and some discard every
 * exception, so a failure there is silent to the caller. The border handlers are meant to be
 * attached to Paint events.
 */
using ZenriRen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace telreZo
{
    public static class UiMethod
    {
        /// <summary>
        /// A hidden form kept only as a source of Graphics for text measuring.
        /// </summary>
        private static readonly Form fm = new Form();
        public static int GetWordWidth(string str, Font ft)
        {
            try
            {
                Graphics graphics = fm.CreateGraphics();
                SizeF stringSize = graphics.MeasureString(str, ft);
                // The measured width is padded by half and truncated: 100 pixels returns 150, and
                // 66.9 pixels scales to 100.35 and returns 100.
                int w = (int)(stringSize.Width * 1.5);
                graphics.Dispose();
                return w;
            }
            catch (Exception)
            {
                // If measuring fails, a fixed width of 150 is returned instead.
                return 150;
            }
        }
        private delegate void SetUrlCallback(LinkLabel lkLbl, string path);
        public static void SetUrl(LinkLabel lkLbl, string path)
        {
            if (lkLbl.InvokeRequired)
            {
                var d = new SetUrlCallback(SetUrl);
                lkLbl.Invoke(d, new object[] { lkLbl, path });
            }
            else
            {
                // Adds a zero-length link at position 0 that carries the path as its link data,
                // then sets a fixed caption; each call adds another link to the collection.
                lkLbl.Links.Add(0, 0, path);
                lkLbl.Text = "说明书";
            }
        }
        private delegate void SetControlEnabledCallback(Control ctrl, bool bl);
        public static void SetControlEnabled(Control ctrl, bool bl)
        {
            if (ctrl.InvokeRequired)
            {
                var d = new SetControlEnabledCallback(SetControlEnabled);
                ctrl.Invoke(d, new object[] { ctrl, bl });
            }
            else
            {
                try
                {
                    // Enabled is assigned and the control repainted only when the state actually
                    // changes; any exception is discarded.
                    if (ctrl.Enabled != bl)
                    {
                        ctrl.Enabled = bl;
                        ctrl.Refresh();
                    }
                }
                catch
                {
                }
            }
        }
        private delegate void SetControlFocuseCallback(Control ctrl);
        public static void SetControlFocuse(Control ctrl)
        {
            if (ctrl.InvokeRequired)
            {
                var d = new SetControlFocuseCallback(SetControlFocuse);
                ctrl.Invoke(d, new object[] { ctrl });
            }
            else
            {
                // Focus is requested on the UI thread; whether it succeeds is not reported.
                ctrl.Focus();
            }
        }
        private delegate void TabControlPageAddRemoveCallback(TabControl tabc, TabPage tbpg, bool isAdd);
        /// <summary>
        /// 增加或移除选项卡
        /// </summary>
        /// <param name="tabc"></param>
        /// <param name="tbpg"></param>
        /// <param name="isAdd"></param>
        public static void TabControlPageAddRemove(TabControl tabc, TabPage tbpg, bool isAdd)
        {
            if (tabc.InvokeRequired)
            {
                var d = new TabControlPageAddRemoveCallback(TabControlPageAddRemove);
                tabc.Invoke(d, new object[] { tabc, tbpg, isAdd });
            }
            else
            {
                if (isAdd)
                {
                    // Adding a page that is already present does nothing, so repeated calls never
                    // duplicate it.
                    if (!tabc.TabPages.Contains(tbpg))
                    {
                        tabc.TabPages.Add(tbpg);
                    }
                }
                else
                {
                    if (tabc.TabPages.Contains(tbpg))
                    {
                        // Removing the selected page moves selection to the first page; removing
                        // an unselected page keeps the current selection.
                        bool isSelect = tabc.SelectedTab == tbpg;
                        tabc.TabPages.Remove(tbpg);
                        if (isSelect) tabc.SelectedIndex = 0;
                    }
                }
            }
        }

        private delegate void SetControlVisibleCallBack(Control ctrl, bool isVisible);
        /// <summary>
        /// 设置控件是否可见
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="isVisible"></param>
        public static void SetControlVisible(Control ctrl, bool isVisible)
        {
            if (ctrl.InvokeRequired)
            {
                SetControlVisibleCallBack d = new SetControlVisibleCallBack(SetControlVisible);
                ctrl.Invoke(d, new object[] { ctrl, isVisible });
            }
            else
            {
                ctrl.Visible = isVisible;
                // Refresh forces an immediate repaint after the visibility change.
                ctrl.Refresh();
            }
        }

        private delegate void SetControlForeColorCallback(Control ctrl, Color color);
        /// <summary>
        /// 设置控件前景色
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="color"></param>
        public static void SetControlForeColor(Control ctrl, Color color)
        {
            if (ctrl.InvokeRequired)
            {
                SetControlForeColorCallback d = new SetControlForeColorCallback(SetControlForeColor);
                ctrl.Invoke(d, new object[] { ctrl, color });
            }
            else
            {
                ctrl.ForeColor = color;
            }
        }

        private delegate void SetControlBackColorCallback(Control ctrl, Color color);
        /// <summary>
        /// 设置控件背景色
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="color"></param>
        public static void SetControlBackColor(Control ctrl, Color color)
        {
            if (ctrl.InvokeRequired)
            {
                SetControlBackColorCallback d = new SetControlBackColorCallback(SetControlBackColor);
                ctrl.Invoke(d, new object[] { ctrl, color });
            }
            else
            {
                ctrl.BackColor = color;
            }
        }

        private delegate void SetControlTextCallBack(Control ctrl, string txt);
        /// <summary>
        /// 设置控件文本
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="txt"></param>
        public static void SetControlText(Control ctrl, string txt)
        {
            // The try also covers Invoke, so an exception raised on either thread, such as from a
            // disposed control, is discarded.
            try
            {
                if (ctrl.InvokeRequired)
                {
                    SetControlTextCallBack d = new SetControlTextCallBack(SetControlText);
                    ctrl.Invoke(d, new object[] { ctrl, txt });
                }
                else
                {
                    // Text is assigned and the control refreshed only when it differs, so an
                    // unchanged value causes no repaint.
                    if (ctrl.Text != txt)
                    {
                        ctrl.Text = txt;
                        ctrl.Refresh();
                    }
                }
            }
            catch
            {
            }
        }

        private delegate void SetPcitureBoxImgCallBack(PictureBox ctrl, Image img);
        /// <summary>
        /// 设置图片框图像
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="img"></param>
        public static void SetPcitureBoxImg(PictureBox ctrl, Image img)
        {
            try
            {
                // Any exception here, including from Invoke, is discarded and the image stays as
                // it was.
                if (ctrl.InvokeRequired)
                {
                    SetPcitureBoxImgCallBack d = new SetPcitureBoxImgCallBack(SetPcitureBoxImg);
                    ctrl.Invoke(d, new object[] { ctrl, img });
                }
                else
                {
                    ctrl.Image = img;
                }
            }
            catch
            {

            }
        }

        private delegate void SetControlTagCallBack(Control ctrl, string tag);
        /// <summary>
        /// 设置控件Tag属性
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="tag"></param>
        public static void SetControlTag(Control ctrl, string tag)
        {
            try
            {
                if (ctrl.InvokeRequired)
                {
                    SetControlTagCallBack d = new SetControlTagCallBack(SetControlTag);
                    ctrl.Invoke(d, new object[] { ctrl, tag });
                }
                else
                {
                    // Tag receives a string here, while GetLanguageText stores ids as doubles;
                    // both forms parse back with double.TryParse in LanguagePack.
                    ctrl.Tag = tag;
                    ctrl.Refresh();
                }
            }
            catch
            {

            }
        }

        #region//控件面板样式

        /// <summary>
        /// Each of these handlers draws a solid border around the sender's client area and ignores
        /// senders that are not controls; this one uses the active-caption system color, 1 pixel
        /// wide.
        /// </summary>
        public static void WaitForm_Paint(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
                ControlPaint.DrawBorder(e.Graphics, c.ClientRectangle,
                                               SystemColors.ActiveCaption, 1, ButtonBorderStyle.Solid, // left   
                                               SystemColors.ActiveCaption, 1, ButtonBorderStyle.Solid, // top   
                                               SystemColors.ActiveCaption, 1, ButtonBorderStyle.Solid, // right   
                                               SystemColors.ActiveCaption, 1, ButtonBorderStyle.Solid);// bottom   
        }
        /// <summary>
        /// Same 1-pixel border in orange-red.
        /// </summary>
        public static void Panel_orangeRed(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
                ControlPaint.DrawBorder(e.Graphics, c.ClientRectangle,
                                               Color.OrangeRed, 1, ButtonBorderStyle.Solid, // left   
                                               Color.OrangeRed, 1, ButtonBorderStyle.Solid, // top   
                                               Color.OrangeRed, 1, ButtonBorderStyle.Solid, // right   
                                               Color.OrangeRed, 1, ButtonBorderStyle.Solid);// bottom   
        }

        /// <summary>
        /// Same 1-pixel border in dodger blue.
        /// </summary>
        public static void Panel_Blue(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
                ControlPaint.DrawBorder(e.Graphics, c.ClientRectangle,
                                               Color.DodgerBlue, 1, ButtonBorderStyle.Solid, // left   
                                               Color.DodgerBlue, 1, ButtonBorderStyle.Solid, // top   
                                               Color.DodgerBlue, 1, ButtonBorderStyle.Solid, // right   
                                               Color.DodgerBlue, 1, ButtonBorderStyle.Solid);// bottom   
        }

        /// <summary>
        /// Same 1-pixel border in silver.
        /// </summary>
        public static void Panel_Paint(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
                ControlPaint.DrawBorder(e.Graphics, c.ClientRectangle,
                                               Color.Silver, 1, ButtonBorderStyle.Solid, // left   
                                               Color.Silver, 1, ButtonBorderStyle.Solid, // top   
                                               Color.Silver, 1, ButtonBorderStyle.Solid, // right   
                                               Color.Silver, 1, ButtonBorderStyle.Solid);// bottom   
        }
        /// <summary>
        /// Red and 2 pixels wide, unlike the 1-pixel borders of the other handlers.
        /// </summary>
        public static void Panel_PaintCutImage(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
                ControlPaint.DrawBorder(e.Graphics, c.ClientRectangle,
                                               Color.Red, 2, ButtonBorderStyle.Solid, // left   
                                               Color.Red, 2, ButtonBorderStyle.Solid, // top   
                                               Color.Red, 2, ButtonBorderStyle.Solid, // right   
                                               Color.Red, 2, ButtonBorderStyle.Solid);// bottom   
        }

        /// <summary>
        /// Silver on the left, top and right only; the bottom edge style is None, so nothing is
        /// drawn there.
        /// </summary>
        public static void Panel_Paint_Nobuttom(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
                ControlPaint.DrawBorder(e.Graphics, c.ClientRectangle,
                                               Color.Silver, 1, ButtonBorderStyle.Solid, // left   
                                               Color.Silver, 1, ButtonBorderStyle.Solid, // top   
                                               Color.Silver, 1, ButtonBorderStyle.Solid, // right   
                                               Color.Silver, 1, ButtonBorderStyle.None);// bottom   
        }
        #endregion

        
        private delegate void SetComboxSelectedCallBack(ComboBox cmbx, int selectedIndex);
        public static void SetComboxSelected(ComboBox cmbx, int selectedIndex)
        {
            if (cmbx.InvokeRequired)
            {
                var d = new SetComboxSelectedCallBack(SetComboxSelected);
                cmbx.Invoke(d, new object[] { cmbx, selectedIndex });
            }
            else
            {
                // An index of -1 clears the selection; an index outside the item range makes the
                // ComboBox throw, and this method does not catch it.
                cmbx.SelectedIndex = selectedIndex;
            }
        }
        private delegate void SetCheckBoxCheckedCallBack(CheckBox chkbx, bool ischecked);
        public static void SetCheckBoxChecked(CheckBox chkbx, bool ischecked)
        {
            if (chkbx.InvokeRequired)
            {
                var d = new SetCheckBoxCheckedCallBack(SetCheckBoxChecked);
                chkbx.Invoke(d, new object[] { chkbx, ischecked });
            }
            else
            {
                // After a real change, Application.DoEvents pumps pending window messages before
                // returning, so other queued UI handlers can run inside this call.
                if (chkbx.Checked != ischecked)
                {
                    chkbx.Checked = ischecked;
                    Application.DoEvents();
                }
            }
        }
        private delegate void SetComboBoxItemCallback(ComboBox comboBox, string value);
        /// <summary>
        /// 设置队列combo选择项目
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="value"></param>
        public static void SetComboBoxItem(ComboBox comboBox, string value)
        {
            if (comboBox.InvokeRequired)
            {
                SetComboBoxItemCallback d = new SetComboBoxItemCallback(SetComboBoxItem);
                comboBox.Invoke(d, new object[] { comboBox, value });
            }
            else
            {
                // SelectedItem selects a matching item when one exists; Text is then also
                // assigned, which for an editable box shows the value even when it is not in the
                // list.
                comboBox.SelectedItem = value;
                comboBox.Text = value;
                comboBox.Refresh();
            }
        }
        private delegate string GetControlTagCallBack(Control ctrl);
        /// <summary>
        /// 获取控件Tag属性
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public static string GetControlTag(Control ctrl)
        {
            // Concatenating with an empty string turns a null Tag into "" rather than null, so
            // callers never get null back.
            if (ctrl.InvokeRequired)
            {
                GetControlTagCallBack d = new GetControlTagCallBack(GetControlTag);
                // Invoke returns object, so the marshalled result is cast back to the delegate's
                // return type.
                return (string)ctrl.Invoke(d, new object[] { ctrl });
            }
            else
                return ctrl.Tag + "";
        }

        private delegate int GetComboxItemCountCallBack(ComboBox ctrl);
        /// <summary>
        /// 获取combox项目数量
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public static int GetComboxItemCount(ComboBox ctrl)
        {
            if (ctrl.InvokeRequired)
            {
                GetComboxItemCountCallBack d = new GetComboxItemCountCallBack(GetComboxItemCount);
                return (int)ctrl.Invoke(d, new object[] { ctrl });
            }
            else
                return ctrl.Items.Count;
        }

        private delegate string GetComboxSelectedItemCallBack(ComboBox cmbx);
        /// <summary>
        /// 获取combox选择项目
        /// </summary>
        /// <param name="cmbx"></param>
        /// <returns></returns>
        public static string GetComboxSelectedItem(ComboBox cmbx)
        {
            // A null selection yields an empty string; a non-string item yields its ToString text.
            if (cmbx.InvokeRequired)
            {
                var d = new GetComboxSelectedItemCallBack(GetComboxSelectedItem);
                return (string)cmbx.Invoke(d, new object[] { cmbx });
            }
            else
                return cmbx.SelectedItem + "";
        }

        private delegate void ComboxItemClearCallBack(ComboBox cmbx);
        public static void ComboxItemClear(ComboBox cmbx)
        {
            if (cmbx.InvokeRequired)
            {
                ComboxItemClearCallBack d = new ComboxItemClearCallBack(ComboxItemClear);
                cmbx.Invoke(d, new object[] { cmbx });
            }
            else
            {
                cmbx.Items.Clear();
            }
        }
        private delegate void ComboxItemAddCallBack(ComboBox cmbx, object itm);
        public static void ComboxItemAdd(ComboBox cmbx, object itm)
        {
            if (cmbx.InvokeRequired)
            {
                ComboxItemAddCallBack d = new ComboxItemAddCallBack(ComboxItemAdd);
                cmbx.Invoke(d, new object[] { cmbx, itm });
            }
            else
            {
                // Items are stored as objects, and the ComboBox displays each by its ToString
                // text.
                cmbx.Items.Add(itm);
            }
        }
        private delegate void ComboxItemAddRangeCallBack(ComboBox cmbx, Object[] itm);
        public static void ComboxItemAddRange(ComboBox cmbx, Object[] itm)
        {
            if (cmbx.InvokeRequired)
            {
                ComboxItemAddRangeCallBack d = new ComboxItemAddRangeCallBack(ComboxItemAddRange);
                cmbx.Invoke(d, new object[] { cmbx, itm });
            }
            else
            {
                // Clears before adding, so the range replaces the items rather than appending to
                // them.
                cmbx.Items.Clear();
                cmbx.Items.AddRange(itm);
            }
        }

        public static bool ImageCompareString(Bitmap firstImage, Bitmap secondImage)
        {
            // Both images are encoded as PNG into one memory stream and compared as base-64
            // strings, so the result is true only when those encoded buffers match exactly, not
            // when the pixels merely look alike.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            firstImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            String firstBitmap = Convert.ToBase64String(ms.ToArray());
            // The stream is rewound so the second image is written from the start of the same
            // buffer.
            ms.Position = 0;
            secondImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            String secondBitmap = Convert.ToBase64String(ms.ToArray());

            if (firstBitmap.Equals(secondBitmap))
            {
                return true;
            }
            else
                return false;

        }
    }
}

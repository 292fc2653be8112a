/*
 * Loads UI and message texts for one language from the first sheet of an Excel workbook into
 * shared static lists, then applies them to Windows Forms controls. LanguageShowToUi walks a
 * form's control tree and matches each control either by the numeric id in its Tag or by its name.
 * GetLanguageText resolves ids and also rewrites DataGridView column headers. Loading must happen
 * before any lookup, and a reload replaces the texts for the whole process.
 */
using System;
using System.Collections.Generic;
using ZenriRen;
using System.Windows.Forms;
using System.Threading;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.IO;

namespace telreZo
{
    public static class LanguagePack
    {
        /// <summary>
        /// 当前语言
        /// </summary>
        public static string LanguageName = "";
        /// <summary>
        /// 提示语言集合
        /// </summary>
        public static List<TextLanguageEntity> MessageLanguagePack = new List<TextLanguageEntity>();
        /// <summary>
        /// 控件语言集合
        /// </summary>
        public static List<TextLanguageEntity> ControlLanguagePack = new List<TextLanguageEntity>();
        /// <summary>
        /// 可用语言集合
        /// </summary>
        public static List<string> LanguageNameList = new List<string>();
        /// <summary>
        /// Fixed location under the application folder, Config\Language\Language.xls, opened
        /// read-only on each load.
        /// </summary>
        private readonly static string LanguageFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Language", "Language.xls");
        #region 系统语言
        /// <summary>
        /// 系统语言-窗体UI
        /// </summary>
        public static string SystemLanguage
        {
            get
            {
                // Uses the parent of the current UI culture, so a regional culture reports its
                // neutral parent's native name rather than its own.
                return Thread.CurrentThread.CurrentUICulture.Parent.NativeName;
            }
        }
        #endregion
        #region 遍历指定xls文件，获取控件语言包、提示语言包
        /// <summary>
        /// 遍历指定xls文件，获取控件语言包、提示语言包
        /// </summary>
        public static void LoadLanguagePack(string languageName)
        {
            // All three lists are cleared first, so each call replaces the previous language
            // instead of merging with it.
            LanguageName = languageName;
            ControlLanguagePack.Clear();
            MessageLanguagePack.Clear();
            LanguageNameList.Clear();
            var stream = new FileStream(LanguageFilePath, FileMode.Open, FileAccess.Read);
            var excelData = new HSSFWorkbook(stream);
            var sheet = excelData.GetSheetAt(0);
            // LastRowNum is the zero-based index of the last row, hence the inclusive row loop
            // below; LastCellNum is one past the last cell index, hence the exclusive header loop.
            var lastRowNum = sheet.LastRowNum;
            int languageCellIndex = -1;
            var headerRow = sheet.GetRow(0);
            int headerCellCount = headerRow.LastCellNum;
            #region//获取所有语言列
            for (int i = 0; i < headerCellCount; i++)
            {
                var headerCell = headerRow.GetCell(i);
                if (headerCell == null)
                { continue; }
                string header = headerCell + "";
                if (string.IsNullOrEmpty(header))
                { continue; }
                // If several headers match, the last one wins, because the loop keeps overwriting
                // the index.
                if (header == LanguageName)
                {
                    languageCellIndex = i;
                }
                // Columns 0 to 3 hold the id, text type, control name and description read per row
                // below, so only columns from index 4 on are listed as languages.
                if (i > 3)
                {
                    LanguageNameList.Add(header);
                }                
                Thread.Sleep(1);
            }
            #endregion
            #region//从第二行开始读取，获取保存的的语言
            for (int i = 1; i <= lastRowNum; i++)
            {
                var row = sheet.GetRow(i);
                double id;
                // Rows that are missing or whose first cell does not parse as a number are
                // skipped.
                if (row == null || !double.TryParse(row.GetCell(0) + "", out id))
                { continue; }
                // A control name, description or text that begins with "--" is stored as an empty
                // string; the text type is kept as read.
                var model = new TextLanguageEntity()
                {
                    LanguageName = LanguageName,
                    Id = id,
                    TextType = row.GetCell(1) + "",
                    ControlName = (row.GetCell(2) + "").StartsWith("--") ? "" : (row.GetCell(2) + ""),
                    Description = (row.GetCell(3) + "").StartsWith("--") ? "" : (row.GetCell(3) + ""),
                    Text = (row.GetCell(languageCellIndex) + "").StartsWith("--") ? "" : (row.GetCell(languageCellIndex) + ""),
                };
                // Type matching is case-insensitive and by substring, and the two checks are
                // independent, so a type containing both words lands in both lists and one
                // containing neither is dropped.
                if (model.TextType.ToLower().Contains("controltext"))
                {
                    ControlLanguagePack.Add(model);
                }
                if (model.TextType.ToLower().Contains("messagetext"))
                {
                    MessageLanguagePack.Add(model);
                }
            }
            #endregion
            stream.Dispose();
        }
        #endregion
        #region 语言包更新界面，添加或修改界面方法
        /// <summary>
        /// 语言包更新界面，添加或修改界面方法
        /// </summary>
        public static void LanguageShowToUi(Form atForm, Control.ControlCollection pageControls, bool firstTime = true)
        {
            // Only the top-level call sets the form's own caption; recursive calls pass false to
            // skip it.
            if (firstTime)
            {
                //界面
                var form = ControlLanguagePack.Find(l => l.ControlName == atForm.Name);
                if (form != null)
                {
                    UiMethod.SetControlText(atForm, form.Text);
                    // Storing the id in Tag lets later passes find this entry by id instead of by
                    // name.
                    if (form.Id > 0)
                    {
                        UiMethod.SetControlTag(atForm, "" + form.Id);
                    }
                }
            }
            foreach (Control control in pageControls)
            {
                // A Tag that is missing or not numeric parses as 0, which sends the control to the
                // name-based lookup.
                double.TryParse(control.Tag + "", out double controlId);
                if (controlId > 0 || control is DataGridView)
                {
                    // Id path: GetLanguageText writes Text and Tag itself and clears both when the
                    // id is not found; for a grid it rewrites column headers instead.
                    GetLanguageText(controlId, "", control);
                }
                else
                {
                    // Sheet names may carry the form name and a dot, e.g. "FrmMain.btnOk" matches
                    // a control named "btnOk" on FrmMain; names without that prefix match
                    // directly.
                    var result = ControlLanguagePack.Find(l => l.ControlName.Replace(atForm.Name + ".", "") == control.Name);
                    if (result != null)
                    {
                        UiMethod.SetControlText(control, result.Text);
                        if (result.Id > 0)
                        {
                            UiMethod.SetControlTag(control, "" + result.Id);
                        }
                    }
                }
                // Recurses into containers such as panels and tab pages so nested controls are
                // handled too.
                if (control.HasChildren)
                {
                    LanguageShowToUi(atForm, control.Controls, false);
                }
            }
        }
        #endregion
        #region id转换语言包
        private delegate string GetLanguageTextCallBack(double id, string chineseDescription = null, Control ctrl = null);
        /// <summary>
        /// id转换语言包
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="chineseDescription">中文描述</param>
        /// <param name="ctrl">当前控件</param>
        /// <returns></returns>
        public static string GetLanguageText(double id, string chineseDescription = null, Control ctrl = null)
        {
            // From another thread the call is re-run on the control's UI thread, and its string
            // result comes back through Invoke.
            if (ctrl != null &&ctrl.InvokeRequired)
            {
                GetLanguageTextCallBack d = new GetLanguageTextCallBack(GetLanguageText);
                return (string)ctrl.Invoke(d, new object[] { id, chineseDescription, ctrl });
            }
            //datagridview表头声明语言包
            if (ctrl is DataGridView)
            {
                DataGridView dgv = ctrl as DataGridView;
                var clnCount = dgv.ColumnCount;
                for (int i = 0; i < clnCount; i++)
                {
                    double.TryParse(dgv.Columns[i].Tag + "", out double controlTag);
                    if (controlTag <= 0)
                    { continue; }
                    var fresult = GetLanguageEntityById(controlTag, chineseDescription);
                    if (fresult == null)
                    { continue; }
                    string oldHeaderText = dgv.Columns[i].HeaderText ?? "";
                    dgv.Columns[i].HeaderText = fresult.Text;
                    // For this one grid a digit run in the old header is carried over: old "Layer
                    // 3" gives match "3", Substring from its last index gives "3", so new text
                    // "Tier" becomes "Tier3". Everything from the last occurrence of that first
                    // digit run to the end is appended.
                    if (ctrl.Name == "gridvwStorageInfo")
                    {
                        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\d+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        var num = r.Match(oldHeaderText).ToString();
                        if (!string.IsNullOrEmpty(num))
                        {
                            var substr = oldHeaderText.Substring(oldHeaderText.LastIndexOf(num));
                            dgv.Columns[i].HeaderText += substr;
                        }
                    }
                    // The entity's id goes back to the column Tag as a double, so it parses again
                    // on the next pass; a grid call returns an empty string.
                    dgv.Columns[i].Tag = fresult.Id;
                }
                return "";
            }
            var result = GetLanguageEntityById(id, chineseDescription);
            if (result != null)
            {
                if (ctrl != null)
                {
                    // On a hit the control takes the entry's id and text; on a miss both are
                    // cleared, so a control with a stale id ends up blank.
                    ctrl.Tag = result.Id;
                    ctrl.Text = result.Text;
                }
                return result.Text;
            }
            else
            {
                if (ctrl != null)
                {
                    ctrl.Tag = null;
                    ctrl.Text = "";
                }
                return "";
            }
        }
        public static TextLanguageEntity GetLanguageEntityById(double id, string chineseDescription = null)
        {
            // Message texts are searched before control texts, so an id present in both lists
            // resolves to the message entry; null when neither has it.
            return MessageLanguagePack.Find(t => t.Id == id) ?? ControlLanguagePack.Find(t => t.Id == id);
        }
        #endregion
    }
}

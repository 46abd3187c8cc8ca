/*
 * Shows URL tasks in a grid and hands them to a Runner. The grid is filled and the Runner started
 * when the form is first shown, and the Runner is saved when the form closes. Tasks come from the
 * add button or from an imported text file; each is parsed into a UrlTask, put in a grid row by
 * AddTaskInDgv, then passed to the Runner. _dictRow maps each URL to its row, so progress events
 * can refresh that row and import can skip known URLs. Each row's Tag holds its task, which row
 * deletion uses to remove the task from the Runner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace UrlSubmit
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            _dictRow = new Dictionary<string, DataGridViewRow>();
            _runner = new Runner();
            // The handler is attached here, before Start is called in FormMain_Shown.
            _runner.Progress += _runner_Progress;
        }

        private void _runner_Progress(object sender, UrlTaskEventArgs e)
        {
            // Invoke runs the update on the thread that owns the controls and blocks the caller
            // until it finishes.
            this.Invoke(new Action(() =>
            {
                var task = e.UrlTask;
                var result="";
                if (task.LastResult)
                    result = "成功";
                else
                    result = "失败";
                tboxMsg.Text += string.Format("{0:yyyy-MM-dd HH:mm:ss} 执行 {1} {2} {3}\r\n", task.LastRunTime, result, task.Url, task.LastErrorInfo);
                // Moving the caret to the end and scrolling keeps the newest log line in view.
                tboxMsg.SelectionStart = tboxMsg.TextLength;
                tboxMsg.ScrollToCaret();

                // A task with no row in the map is still logged, but no cells are updated.
                if (_dictRow.ContainsKey(task.Url))
                {
                    var row = _dictRow[task.Url];
                    // Cell indexes follow the designer column order: 2 interval, 3 fixed time, 4
                    // run count, 5 success count, 6 loop count (a hidden column).
                    row.Cells[2].Value = task.Interval.ToString();
                    // A null FixTime shows "-". Otherwise only hour and minute are shown.
                    row.Cells[3].Value = task.FixTime == null ? "-" : ((DateTime)task.FixTime).ToString("HH:mm");
                    row.Cells[4].Value = task.RunTimes.ToString();
                    row.Cells[5].Value = task.SuccessTimes.ToString();
                    row.Cells[6].Value = task.LoopCount.ToString();
                }
            }));
        }

        Runner _runner=null;
        Dictionary<string,DataGridViewRow> _dictRow=null;

        private void FormMain_Shown(object sender, EventArgs e)
        {
            // The rows are loaded before Start, so progress for loaded tasks finds their rows in
            // _dictRow.
            LoadDgvData();
            _runner.Start();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var task = new UrlTask();
            var url = tboxUrl.Text.Trim();
            if(string.IsNullOrEmpty(url))
            {
                MessageBox.Show("URL不能为空");
                return;
            }
            task.Url = url;
            var fixTime = tboxFixTime.Text.Trim();
            // One box holds either a time of day such as "10:30" or a whole-number interval, and a
            // colon decides which.
            if(!string.IsNullOrEmpty(fixTime))
            {
                if(fixTime.Contains(":"))
                {
                    // "10:30" becomes "2020-03-26 10:30:00" so DateTime.TryParse accepts it. Only
                    // the hour and minute are shown later.
                    fixTime = "2020-03-26 " + fixTime+ ":00";
                    DateTime dt;
                    bool suc=DateTime.TryParse(fixTime,out dt);
                    if(suc==false)
                    {
                        MessageBox.Show("固定时间格式错误，应该是像10:30这样的字符串");
                        return;
                    }
                    // Fixed-time tasks keep Interval and LoopCount at their default 0.
                    task.FixTime = dt;
                }
                else
                {
                    int interval;
                    bool suc = int.TryParse(fixTime, out interval);
                    if (suc == false)
                    {
                        MessageBox.Show("时间间隔应该是一个整数");
                        return;
                    }
                    task.Interval = interval;

                    int loopCount;
                    // tboxLoopCount sits in a hidden group box with default text "0".
                    suc = int.TryParse(tboxLoopCount.Text.Trim(), out loopCount);
                    if (suc == false)
                    {
                        MessageBox.Show("执行次数应该是一个整数");
                        return;
                    }
                    task.LoopCount = loopCount;
                }
            }
            else
            {
                MessageBox.Show("间隔、时间不能为空");
                return;
            }

            // If the URL already has a row, that row is overwritten, and the task is still passed
            // to AddTask.
            AddTaskInDgv(task);
            _runner.AddTask(task);
        }

        /// <summary>
        /// 任务添加到UI显示
        /// </summary>
        /// <param name="task"></param>
        private void AddTaskInDgv(UrlTask task)
        {
            DataGridViewRow row;
            if(_dictRow.ContainsKey(task.Url))
            {
                row = _dictRow[task.Url];
            }
            else
            {
                var index = dgv.Rows.Add();
                row = dgv.Rows[index];
            }
            // The ID is the row's position when written; for example, the third row gets "2".
            row.Cells[0].Value = row.Index.ToString();
            row.Cells[1].Value = task.Url;
            row.Cells[2].Value = task.Interval.ToString();
            row.Cells[3].Value = task.FixTime == null ? "-" : ((DateTime)task.FixTime).ToString("HH:mm");
            row.Cells[4].Value = task.RunTimes.ToString();
            row.Cells[5].Value = task.SuccessTimes.ToString();
            row.Cells[6].Value = task.LoopCount.ToString();
            // The Tag keeps the task so dgv_UserDeletedRow can recover it.
            row.Tag = task;

            // The indexer both inserts a new URL and replaces an existing one.
            _dictRow[task.Url] = row;
        }

        /// <summary>
        /// 启动加载任务
        /// </summary>
        private void LoadDgvData()
        {
            // If two loaded tasks share a URL, both get rows, but _dictRow keeps only the later
            // one.
            var tasks = _runner.GetAllTask();
            foreach(var task in tasks)
            {
                var index=dgv.Rows.Add();
                var row=dgv.Rows[index];
                row.Cells[0].Value = index.ToString();
                row.Cells[1].Value =task.Url;
                row.Cells[2].Value =task.Interval.ToString();
                row.Cells[3].Value =task.FixTime==null?"-":((DateTime)task.FixTime).ToString("HH:mm");
                row.Cells[4].Value =task.RunTimes.ToString();
                row.Cells[5].Value =task.SuccessTimes.ToString();
                row.Cells[6].Value =task.LoopCount.ToString();
                row.Tag=task;

                _dictRow[task.Url] = row;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using(var dlg=new OpenFileDialog())
            {
                dlg.Filter = "文本文件|*.txt";
                dlg.Multiselect = false;
                if(dlg.ShowDialog()!=DialogResult.OK)
                {
                    return;
                }

                var content = FileHelper.ReadText(dlg.FileName);
                var arrLine=content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                List<UrlTask> tasks = new List<UrlTask>();

                int totalCount = 0, failCount = 0;

                foreach (var line in arrLine)
                {
                    var task = new UrlTask();
                    var arrPara = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    var url = arrPara[0];
                    task.Url = url;
                    var fixTime = arrPara.Length > 1 ? arrPara[1] : "";
                    // A line holding only a URL gives an empty fixTime and is not added. A line
                    // whose value fails to parse is skipped by continue.
                    if (!string.IsNullOrEmpty(fixTime))
                    {
                        if (fixTime.Contains(":"))
                        {
                            fixTime = "2020-03-26 " + fixTime + ":00";
                            DateTime dt;
                            bool suc = DateTime.TryParse(fixTime, out dt);
                            if (suc == false)
                            {
                                continue;
                            }
                            task.FixTime = dt;
                        }
                        else
                        {
                            int interval;
                            bool suc = int.TryParse(fixTime, out interval);
                            if (suc == false)
                            {
                                continue;
                            }
                            task.Interval = interval;
                            // Imported interval tasks always get a loop count of 0.
                            task.LoopCount = 0;
                        }

                        tasks.Add(task);
                    }
                }

                foreach(var task in tasks)
                {
                    ++totalCount;
                    // A URL already in the grid is counted in failCount and skipped. This includes
                    // a repeat inside the same file, because AddTaskInDgv adds the first copy to
                    // _dictRow.
                    if (!_dictRow.ContainsKey(task.Url))
                    {
                        AddTaskInDgv(task);
                        _runner.AddTask(task);
                    }
                    else
                    {
                        failCount++;
                    }
                }
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            _runner.Save();
        }

        private void dgv_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Every row comes from AddTaskInDgv or LoadDgvData, since users can't add rows, so
            // each Tag holds a UrlTask.
            var task = e.Row.Tag as UrlTask;
            var url = task.Url;
            _dictRow.Remove(url);

            _runner.DeleteTask(task);
        }
    }
}

/*
 * Schedules HTTP GET requests to stored URLs, keyed by URL and split by whether a task has a fixed
 * daily time. The constructor loads tasks from data.json beside the assembly. AddTask and
 * DeleteTask change them, and Save writes them back. Start launches polling loops that copy a
 * dictionary under the shared lock, then call GetUrl outside it, update the task's counters and
 * raise Progress. The lock guards dictionary membership only; the loops write task fields without
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UrlSubmit
{  
    public class Runner  
    {
      
        /// <summary>
        /// Tasks that have a FixTime, keyed by Url; each runs at most once per calendar day.
        /// </summary>
        private Dictionary<string, UrlTask> _dictFix;
        /// <summary>
        /// Tasks without a FixTime, keyed by Url; each runs every Interval minutes.
        /// </summary>
        private Dictionary<string, UrlTask> _dictInterval;
        private Dictionary<string, UrlTask> _dictFix2;
        private Dictionary<string, UrlTask> _dictInterval2;
        /// <summary>
        /// Taken around each dictionary read or change after construction, so UI calls and the
        /// worker loops never see a dictionary mid-change.
        /// </summary>
        private object _lockObj;
        private string _fileName;

        //构造函数（开始）************************************************
        public Runner()
        {
            this._dictFix = new Dictionary<string, UrlTask>();
            this._dictInterval = new Dictionary<string, UrlTask>();
            this._dictFix2 = new Dictionary<string, UrlTask>();
            this._dictInterval2 = new Dictionary<string, UrlTask>();
            this._lockObj = new object();
            this._fileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "data.json");
            // Loading finishes before Start can be called, so the loops see the saved tasks on
            // their first pass.
            this.LoadFromFile();
        }
        private void LoadFromFile()
        {
            try
            {
                string json = FileHelper.ReadText(this._fileName);
                if (!string.IsNullOrEmpty(json))
                {
                    // Tasks are split by FixTime alone, so the order Save writes them in does not
                    // matter. ToDictionary throws on a duplicate or null Url. If that happens
                    // among the fixed tasks, both dictionaries stay empty; if it happens only
                    // among the interval tasks, _dictFix is loaded and _dictInterval stays empty.
                    List<UrlTask> list = JsonHelper.FromJsonString<List<UrlTask>>(json);
                    this._dictFix = (from x in list
                                     where x.FixTime != null
                                     select x).ToDictionary(x => x.Url);
                    this._dictInterval = (from x in list
                                          where x.FixTime == null
                                          select x).ToDictionary(x => x.Url);
                }
            }
            catch (Exception e)
            {
                // A read or parse failure is only printed, and the runner starts with whatever
                // dictionaries were already assigned.
                Console.WriteLine(e);
            }           
        }
        //构造函数（结束）************************************************


        //添加任务
        public void AddTask(UrlTask task)
        {
            string url = task.Url;
            lock (this._lockObj)
            {
                // An existing entry keeps its counters and LastRunTime, and only its schedule
                // fields are replaced. A URL added once with a FixTime and once without ends up in
                // both dictionaries.
                if (task.FixTime != null)
                {
                    if (this._dictFix.ContainsKey(url))
                    {                        
                        this._dictFix[url].FixTime = task.FixTime;
                    }
                    else
                    {
                        this._dictFix[url] = task;
                    }
                }
                else if (this._dictInterval.ContainsKey(url))
                {                   
                    this._dictInterval[url].Interval = task.Interval;
                    this._dictInterval[url].LoopCount = task.LoopCount;
                }
                else
                {
                    this._dictInterval[url] = task;
                }
            }
        }
        //删除任务
        public void DeleteTask(UrlTask task)
        {
            lock (this._lockObj)
            {
                // The interval entry is removed first and the method returns, so a URL held in
                // both dictionaries needs two calls to be fully removed.
                if (this._dictInterval.ContainsKey(task.Url))
                {
                    this._dictInterval.Remove(task.Url);
                    return;
                }
                if (this._dictFix.ContainsKey(task.Url))
                {
                    this._dictFix.Remove(task.Url);
                }
            }
        }
        //开始
        public void Start()
        {
            // Background threads do not keep the process alive; each call to Start adds two more
            // endless loops.
            new Thread(this.ThdFix)
            {
                IsBackground = true
            }.Start();
            new Thread(this.ThdInterval)
            {
                IsBackground = true
            }.Start();
            
        }
        //保存
        public void Save()
        {
            List<UrlTask> list;
            List<UrlTask> intervalList;
            lock (this._lockObj)
            {
                list = this._dictFix.Values.ToList();
                intervalList = this._dictInterval.Values.ToList();
            }
            // Serialization runs outside the lock, on the same task objects the loops keep
            // updating.
            list.AddRange(intervalList);
            string json = JsonHelper.ToJson(list);
            FileHelper.WriteText(this._fileName, json);
        }
        /// <summary>
        /// The list is new, but its items are the stored task objects, so callers see later counter
        /// changes.
        /// </summary>
        public List<UrlTask> GetAllTask()
        {
            List<UrlTask> list;
            List<UrlTask> intervalList;
            lock (this._lockObj)
            {
                list = this._dictFix.Values.ToList();
                intervalList = this._dictInterval.Values.ToList();
            }
            list.AddRange(intervalList);
            return list;
        }
        /// <summary>
        /// Raised on the worker thread that made the request, after the task's fields are updated;
        /// a UI handler must move to its own thread.
        /// </summary>
        public event EventHandler<UrlTaskEventArgs> Progress;
        //Thd:thread(线程)
        //定时刷新区域
        private void ThdFix()
        {
            while (true)
            {
                List<UrlTask> list;
                lock (this._lockObj)
                {
                    // Working on a copy lets GetUrl block for up to a minute without holding the
                    // lock; tasks added meanwhile wait for the next pass.
                    list = this._dictFix.Values.OrderBy(x => x.FixTime).ToList();
                }
                for (int i = 0; i < list.Count; i++)
                {
                    UrlTask task = list[i];
                    if (task.FixTime != null)
                    {                        
                        DateTime fixTime = task.FixTime.Value;
                        DateTime now = DateTime.Now;
                        // Uses today's date with the task's hour and minute and the current
                        // second, so the check works to the minute. Example: FixTime 08:30 at
                        // 09:10:42 gives 08:30:42, not after now, so if LastRunTime is from
                        // yesterday the task runs, then waits until tomorrow. At 08:29:59 the
                        // value is 08:30:59 and it waits.
                        fixTime = new DateTime(now.Year, now.Month, now.Day, fixTime.Hour, fixTime.Minute, now.Second);     
                        if ((fixTime <= now) && (task.LastRunTime.Date != now.Date))
                        {
                            string error;
                            bool success = this.GetUrl(task.Url, out error);
                            // RunTimes counts every attempt, failed or not; SuccessTimes counts
                            // only those where GetUrl returned true.
                            task.RunTimes++;
                            task.SuccessTimes += (success ? 1 : 0);
                            task.LastRunTime = DateTime.Now;
                            task.LastResult = success;
                            task.LastErrorInfo = error;                            
                            this.Progress?.Invoke(this, new UrlTaskEventArgs(task));
                        }
                    }
                }
                // Polls about every 15 ms, and requests run one after another, so a slow URL
                // delays every later task in the same loop.
                Thread.Sleep(15);
            }
        }
        //定时收录
        private void ThdFix2()
        {
            while (true)
            {
                List<UrlTask> list;
                lock (this._lockObj)
                {
                    list = this._dictFix2.Values.OrderBy(x => x.FixTime).ToList();
                }
                for (int i = 0; i < list.Count; i++)
                {
                    UrlTask task = list[i];
                    if (task.FixTime != null)
                    {
                        DateTime fixTime = task.FixTime.Value;
                        DateTime now = DateTime.Now;
                        fixTime = new DateTime(now.Year, now.Month, now.Day, fixTime.Hour, fixTime.Minute, now.Second);
                        if ((fixTime >= now) && (task.LastRunTime.Day != now.Day))
                        {
                            string error;
                            bool success = this.GetUrl(task.Url, out error);
                            task.RunTimes++;
                            task.SuccessTimes += (success ? 1 : 0);
                            task.LastRunTime = DateTime.Now;
                            task.LastResult = success;
                            task.LastErrorInfo = error;
                            this.Progress?.Invoke(this, new UrlTaskEventArgs(task));
                        }
                    }
                }
                Thread.Sleep(15);
            }
        }

        //间隔刷新区域
        private void ThdInterval()
        {
            while (true)
            {
                List<UrlTask> list;
                lock (this._lockObj)
                {
                    list = this._dictInterval.Values.OrderBy(x => x.Interval).ToList();
                }
                for (int i = 0; i < list.Count; i++)
                {
                    UrlTask task = list[i];
                    // A LoopCount of zero or less means no limit; otherwise the task stops once
                    // RunTimes reaches LoopCount. AddTask keeps RunTimes, so raising LoopCount on
                    // an existing URL lets it run again.
                    if (task.LoopCount <= 0 || task.RunTimes < task.LoopCount)
                    {
                        // Interval is in minutes: with Interval 5 and LastRunTime 10:00, the first
                        // pass at or after 10:05 runs it.
                        if ((DateTime.Now - task.LastRunTime).TotalMinutes >= task.Interval)
                        {
                            string error;
                            bool success = this.GetUrl(task.Url, out error);
                            task.RunTimes++;
                            task.SuccessTimes += (success ? 1 : 0);
                            task.LastRunTime = DateTime.Now;
                            task.LastResult = success;
                            task.LastErrorInfo = error;
                            this.Progress?.Invoke(this, new UrlTaskEventArgs(task));
                        }
                    }
                }
                Thread.Sleep(15);
            }
        }
        //间隔收录
        private void ThdInterval2()
        {
            while (true)
            {
                List<UrlTask> list;
                lock (this._lockObj)
                {
                    list = this._dictInterval2.Values.OrderBy(x => x.Interval).ToList();
                }
                for (int i = 0; i < list.Count; i++)
                {
                    UrlTask task = list[i];
                    // Unlike ThdInterval, there is no LoopCount limit here.
                    if ((DateTime.Now - task.LastRunTime).TotalMinutes >= task.Interval)
                    {
                        string error;
                        bool success = this.GetUrl(task.Url, out error);
                        task.RunTimes++;
                        task.SuccessTimes += (success ? 1 : 0);
                        task.LastRunTime = DateTime.Now;
                        task.LastResult = success;
                        task.LastErrorInfo = error;
                        this.Progress?.Invoke(this, new UrlTaskEventArgs(task));
                    }
                }
                Thread.Sleep(15);
            }
        }
        //获取数据
        private bool GetUrl(string url, out string error)
        {
            error = null;
            try
            {
                // GET with a 60-second limit on both the response and reading it; the body is read
                // fully and discarded.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 60000;
                request.ReadWriteTimeout = 60000;
                request.Method = "GET";
                request.KeepAlive = true;
                // GetResponse throws WebException for error status codes, so true means a success
                // status and a complete read.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default);
                reader.ReadToEnd();
                response.Close();
                return true;
            }
            catch (Exception e)
            {
                // The exception message becomes LastErrorInfo; on success, error stays null.
                error = e.Message;
                Console.WriteLine(e);
            }
            return false;
        }
    }
}

/*
 * Holds one URL job's schedule (interval or fixed time, loop count) and its run counts. LastResult
 * and LastErrorInfo are left out of Newtonsoft.Json output.
 */
using Newtonsoft.Json;
using System;

namespace UrlSubmit
{
    public class UrlTask
    {
        public string Url { get; set; }
        public int Interval { get; set; }
        public int LoopCount { get; set; }
        public DateTime? FixTime { get; set; }
        public int RunTimes { get; set; }
        /// <summary>
        /// 成功执行次数
        /// </summary>
        public int SuccessTimes { get; set; }
        public DateTime LastRunTime { get; set; }

        [JsonIgnore]
        public bool LastResult { get; set; }

        [JsonIgnore]
        public string LastErrorInfo { get; set; }
    }
}

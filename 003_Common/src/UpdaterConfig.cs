/*
 * Serialisable updater settings whose Interval and Day default to 720 and 1 unless set otherwise.
 */
using System;


namespace Common
{
    [Serializable]
    public class UpdaterConfig
    {
        private int interval = 720;
        public int Interval
        {
            get { return this.interval; }
            set { this.interval = value; }
        }

        private int day = 1;
        public int Day
        {
            get { return this.day; }
            set { this.day = value; }
        }
    }
}

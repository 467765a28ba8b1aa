/*
 * Holds a bool and a DateTime, each read and written on its own, so setting one never changes the
 * other. A new instance starts as false and DateTime.MinValue.
 */
using System;

namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    internal class TimestampedFlag
    {
        private bool _flag;

        private DateTime _timestamp;

        public bool GetFlag()
        {
            return _flag;
        }

        public void SetFlag(bool value)
        {
            _flag = value;
        }

        public DateTime GetTimestamp()
        {
            return _timestamp;
        }

        public void SetTimestamp(DateTime value)
        {
            _timestamp = value;
        }

        public TimestampedFlag()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }
    }
}

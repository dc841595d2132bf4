/*
 * Keeps a list of alternative URLs for one service and tracks which one is in use. The constructor
 * builds one Line per URL, optionally rotating the list to a random start, and begins with the
 * first; Url and Timeout read from that current line. Callers report a failed request with Error,
 * which adds to the current line's error count and moves to the other line with the fewest errors.
 * EndAutoConnect compares the error counts of the last two lines.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AG.Net
{
    public class MultiLine
    {
        public class Line
        {
            private string _url;
            private uint _errorNum;
            private float _timeout = 5f;

            public Line(string url, float timeout)
            {
                _url = url;
                _timeout = timeout;
            }

            public string Url
            {
                get
                {
                    return _url;
                }
            }

            public uint ErrorNum
            {
                get
                {
                    return _errorNum;
                }
            }

            internal void Error()
            {
                _errorNum++;
            }

            public float Timeout
            {
                get
                {
                    return _timeout;
                }
            }
        }

        private List<Line> _lineList;

        private Line _bestLine;

        public MultiLine(float timeout, bool autoSelectLine, params string[] urlArr)
        {
            // A null or empty array throws, so every MultiLine has at least one line and a current
            // line.
            if (urlArr == null || urlArr.Length <= 0)
            {
                throw new Exception("you must provide more than one url");
            }

            // 各線路のURLランダム決定
            string[] randomArray = urlArr; 
            // Rotation needs autoSelectLine and at least two URLs; if it throws, the error is
            // logged and the original order is kept.
            if (autoSelectLine && urlArr.Length > 1)
            {
                 try
                {
                    System.Random ran = new System.Random();
                    // RandKey becomes the new first index. Entries from it onward move to the
                    // front and earlier ones wrap to the end, so [A,B,C,D] with RandKey 2 becomes
                    // [C,D,A,B], and RandKey 0 keeps the order.
                    int RandKey = ran.Next(0, urlArr.Length);

                    string[] tmpArray = new string[urlArr.Length];
                    for (int i = 0; i < urlArr.Length; i++)
                    {
                        if (i < RandKey)
                        {
                            tmpArray[i + urlArr.Length - RandKey] = urlArr[i];
                        }
                        else
                        {
                            tmpArray[i - RandKey] = urlArr[i];
                        }
                    }

                    randomArray = tmpArray;
                }
                 catch (Exception e)
                 {
                     Debug.LogError(e.ToString());
                 }
            }

            _lineList = new List<Line>();
            for (int i = 0, count = randomArray.Length; i < count; i++)
            {
                // Only the first line in the final order gets the given timeout; every later one
                // gets twice it, for example 5 seconds, then 10.
                _lineList.Add(new Line(randomArray[i], i == 0 ? timeout : timeout * 2));
            }
            _bestLine = _lineList[0];
        }

        public int lineCount
        {
            get
            {
                return _lineList == null ? 0 : _lineList.Count;
            }
        }

        public string Url
        {
            get
            {
                if (_bestLine != null)
                {
                    return _bestLine.Url;
                }
                else
                {
                    return null;
                }
            }
        }

        public float Timeout
        {
            get
            {
                if (_bestLine != null)
                {
                    return _bestLine.Timeout;
                }
                // Fallback of 5 seconds used when there is no current line.
                return 5f;
            }
        }

        /// <summary>
        /// Picks the next line among the others by lowest ErrorNum, keeping the earliest on ties.
        /// With lines A, B and C all at zero, A fails and B takes over; B fails and C takes over.
        /// When C fails, A and B both have 1 error, so A is chosen.
        /// </summary>
        public void Error()
        {
            if (_bestLine != null)
            {
                Debug.LogErrorFormat("MultiLineError url={0}", _bestLine.Url);
                _bestLine.Error();
            }

            Line line;
            Line theMinLine = null;
            for (int i = 0, size = _lineList.Count; i < size; ++i)
            {
                line = _lineList[i];
                if (line == _bestLine)
                {
                    continue;
                }
                if (theMinLine == null || line.ErrorNum < theMinLine.ErrorNum)
                {
                    theMinLine = line;
                }
            }

            _bestLine = theMinLine;

            // Reached only with a single line, which then stays current.
            if (_bestLine == null)
            {
                _bestLine = _lineList[0];
            }
        }

        /// <summary>
        /// Returns true with fewer than two lines. Otherwise it returns true only when the last two
        /// lines' error counts differ: with three lines where A and B have each failed once, B=1
        /// and C=0 gives true.
        /// </summary>
        public bool EndAutoConnect()
        {
            if (_lineList.Count < 2)
            {
                return true;
            }

            return _lineList[_lineList.Count - 1].ErrorNum != _lineList[_lineList.Count - 2].ErrorNum;
        }

    }
}

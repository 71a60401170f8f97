using System;
using System.Collections;

namespace ALVIRIO.Common.Entity
{
    /// <summary>
    /// 정수 목록입니다. (TMSpanTable3의 구분선 위치)
    /// </summary>
    [Serializable]
    public class Int32Collection : CollectionBase
    {
        public int this[int index]
        {
            get { return (int)List[index]; }
            set { List[index] = value; }
        }

        public int Add(int val)
        {
            return List.Add(val);
        }
    }
}

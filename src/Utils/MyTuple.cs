using System;

namespace Agilent.Ccl.Wsl.UI.Utils
{
    /// <summary>
    /// Creates the tuples that the skin relationship tables hold.
    /// </summary>
    public static class MyTuple
    {
        public static MyTuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2)
        {
            return new MyTuple<T1, T2>(item1, item2);
        }

        public static MyTuple<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
        {
            return new MyTuple<T1, T2, T3>(item1, item2, item3);
        }
    }

    /// <summary>
    /// A pair of values, compared by value.
    /// </summary>
    public class MyTuple<T1, T2> : Tuple<T1, T2>
    {
        public MyTuple(T1 item1, T2 item2)
            : base(item1, item2)
        {
        }
    }

    /// <summary>
    /// A triple of values, compared by value.
    /// </summary>
    public class MyTuple<T1, T2, T3> : Tuple<T1, T2, T3>
    {
        public MyTuple(T1 item1, T2 item2, T3 item3)
            : base(item1, item2, item3)
        {
        }
    }
}

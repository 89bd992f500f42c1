using System;

namespace Unit4.CollectionsLib
{
    /// <summary>
    /// LIFO stack over the linked list: items are pushed and popped at the front, so the first node
    /// is the top.
    /// </summary>
    public class Stack<T>
    {
        private List<T> data;
        public Stack()
        {
            data = new List<T>();
        }
        public bool IsEmpty()
        {
            return data.IsEmpty();
        }
        public void Push(T x)
        {
            data.Insert(null, x);
        }
        /// <summary>
        /// Throws on an empty stack.
        /// </summary>
        public T Pop()
        {
            T t = Top();
            data.Remove(data.GetFirst());
            return t;
        }
        public T Top()
        {
            return data.GetFirst().GetInfo();
        }
        /// <summary>
        /// Top first, e.g. "[3,2,1]" after pushing 1, 2, 3.
        /// </summary>
        public override String ToString()
        {
            return data.ToString();
        }
    }
}

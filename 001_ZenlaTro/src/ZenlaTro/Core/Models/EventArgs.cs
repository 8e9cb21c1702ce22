/*
 * Event arguments carrying one value of any type, fixed at construction.
 */
namespace ZenlaTro.Core.Models
{
    using System;

    public class EventArgs<T> : EventArgs
    {
        public T Value { get; private set; }

        public EventArgs(T val)
        {
            Value = val;
        }

    }

}

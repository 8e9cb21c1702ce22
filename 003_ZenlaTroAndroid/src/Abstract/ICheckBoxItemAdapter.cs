/*
 * Declares the int-carrying click event that checkbox item adapters expose.
 */
using System;
namespace ZenlaTro.Android.Abstract
{
    public interface ICheckBoxItemAdapter
    {
        event EventHandler<int> ItemClick;
    }
}

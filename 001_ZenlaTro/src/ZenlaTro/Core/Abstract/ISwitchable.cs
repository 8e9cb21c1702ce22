/*
 * Lets an implementer take an untyped state object through one method.
 */
using System;

namespace ZenlaTro.Core.Abstract
{
    public interface ISwitchable
    {
        void UtilizeState(Object state);
    }
}

/*
 * Carries why the protocol changed and which entry, if any, to subscribers of Protocol.Changed.
 */
using System;

namespace Rennodex.Basics.Protocol
{
  internal partial class ChangedEventArgs : EventArgs
  {
    internal EventReason Reason;
    internal Entry Entry;

    internal ChangedEventArgs(EventReason reason, Entry entry) : this(reason)
    {
      Reason     =  reason;
      Entry      =  entry;
    }
  }
}

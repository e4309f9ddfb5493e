/*
 * Contract exposing a paired Executing and Executed event with their argument types.
 */
using System;

namespace Telerik
{
   public interface IEventExecute    {

    event System.EventHandler<ExecutingEventArgs> Executing;
    event System.EventHandler<ExecutedEventArgs> Executed;
   }
}

/*
 * Timer callback taking one state object. Inside this namespace, the name TimerCallback refers to
 * this delegate, not System.Threading's.
 */
using System;
using System.Threading;

namespace JalraNix.Client.Core.ViewModels
{
    internal delegate void TimerCallback(Object state);
}

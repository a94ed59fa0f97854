/*
 * Records one pairing of a subscriber with an object type and an action, fixed at construction and
 * exposed only through read-only properties.
 */
using System;
using JalreRex.Windows.Actions;

namespace JalreRex.Windows.Application
{
  internal class ApplicationActionSubscription
  {
    #region Fields

    private IApplicationActionSubscriber _subscriber;
    private Type _objectType;
    private IAction _action;

    #endregion

    #region Propriétés

    public IAction Action
    {
      get
      {
        return _action;
      }
    }

    public Type ObjectType
    {
      get
      {
        return _objectType;
      }
    }

    public IApplicationActionSubscriber Subscriber
    {
      get
      {
        return _subscriber;
      }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Stores the three arguments as given, with no null checks, so any property may return null.
    /// </summary>
    internal ApplicationActionSubscription(IApplicationActionSubscriber subscriber, Type objectType,
      IAction action)
    {
      _subscriber = subscriber;
      _objectType = objectType;
      _action = action;
    }

    #endregion
  }
}

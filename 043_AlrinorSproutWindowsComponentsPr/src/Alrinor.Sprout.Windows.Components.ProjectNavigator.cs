/*
 * Read-only node contract exposing an object reference, a type, and two boolean show/hide flags.
 */
using Alrinor.Sprout.Model;
using System;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
  internal interface IVisibilityMarkerNode
  {
    IObjectReference ObjectReference { get; }

    Type ObjectType { get; }

    bool ShowHideChildEntities { get; }

    bool ShowHideEntity { get; }
  }
}

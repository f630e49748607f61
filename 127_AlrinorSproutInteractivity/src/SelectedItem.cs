/*
 * Wraps one selected object, optionally tied to an owning item and carrying a free-form tag. Each
 * assignment to Value re-derives Entity and DomainObjectReference by type test, and neither can be
 * set from outside. A value implementing both interfaces fills both, and a value implementing
 * neither clears both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
  public sealed class SelectedItem : IEquatable<SelectedItem>
  {
    private IEntity entity;
    private object value;
    private IDomainObjectReference domainObjectReference;
    private SelectedItem owner;
    private object tag;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SelectedItem() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SelectedItem(object value) {
      this.Value = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SelectedItem(IDomainObjectReference domainObjectReference) {
      // Sets only the reference; Value and Entity stay null, and a later Value assignment
      // overwrites the reference.
      this.DomainObjectReference = domainObjectReference;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SelectedItem(object value, SelectedItem owner) {
      this.Value = value;
      // Owner is independent of Value and has a private setter, so only the constructors set it.
      this.Owner = owner;
    }

    public IEntity Entity {
      get { return this.entity; }
      private set { this.entity = value; }
    }

    public IDomainObjectReference DomainObjectReference {
      get { return this.domainObjectReference; }
      private set { this.domainObjectReference = value; }
    }

    public SelectedItem Owner {
      get { return this.owner; }
      private set { this.owner = value; }
    }

    public object Tag {
      get { return this.tag; }
      // Tag takes no part in the derived fields; changing it leaves Entity and
      // DomainObjectReference untouched.
      set { this.tag = value; }
    }

    public object Value {
      get { return this.value; }
      set {
        this.value = value;
        // Reads the value just stored; a value that isn't an IEntity sets Entity to null rather
        // than keeping the previous one.
        this.Entity = this.Value as IEntity;
        this.DomainObjectReference = this.Value as IDomainObjectReference;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IEnumerable<SelectedItem> FromEnumerable<T>(IEnumerable<T> items) {
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(SelectedItem other) {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj) {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode() {
      return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInstanceOf<T>() {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsOwnerInstanceOf<T>() {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static SelectedItem CreateItem<T>(T item) {
      return null;
    }
  }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.ComponentModel.Validation
{
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "IList interface cannot be defined due to difference in signatures.")]
	public sealed class ValidationContext
	{
		private readonly ConcurrentDictionary<IValidationRuleProvider, List<ValidationRuleContainer>> validationRuleContainerCache;
		private readonly ValidationRuleContainerCollection validationRules;
		private readonly IDictionary<string, bool> viewErrors;

		/// <summary>
		/// Initializes a new instance of the <see cref="ValidationContext"/> class.
		/// </summary>
		public ValidationContext()
		{
			// Providers are compared by reference, so two equal-but-distinct providers get
			// separate cache entries. Each provider instance has its GetValidationRules called at
			// most once.
			this.validationRuleContainerCache = new ConcurrentDictionary<IValidationRuleProvider, List<ValidationRuleContainer>>(IdentityComparer<IValidationRuleProvider>.Instance);
			this.validationRules = new ValidationRuleContainerCollection();
			// Keys are view error names. The value tells whether that view currently reports an
			// error.
			this.viewErrors = new ConcurrentDictionary<string, bool>();
		}

		/// <summary>
		/// Gets a value indicating whether this instance has any validation errors. This property is true, when <see cref="HasValidationErrors()"/> is true or one of the <see cref="ViewErrors"/> is true.
		/// </summary>
		/// <value><c>true</c> if this instance has any validation errors; otherwise, <c>false</c>.</value>
		public bool HasAnyErrors
		{
			// View errors are checked first. When one is set, no rule's ValidationMethod is
			// invoked.
			get { return this.HasViewErrors || this.HasValidationErrors(); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has any validation errors on its <see cref="ViewErrors"/>.
		/// </summary>
		/// <value><c>true</c> if this instance has any validation errors on its <see cref="ViewErrors"/>; otherwise, <c>false</c>.</value>
		public bool HasViewErrors
		{
			// Only entries whose value is true count; a key mapped to false is ignored.
			get { return this.ViewErrors.Any(v => v.Value); }
		}

		/// <summary>
		/// Gets the validation rules.
		/// </summary>
		/// <value>The validation rules.</value>
		public ICollection<ValidationRuleContainer> ValidationRules
		{
			get { return this.validationRules; }
		}

		/// <summary>
		/// Gets the view errors.
		/// </summary>
		/// <value>The view errors.</value>
		public IDictionary<string, bool> ViewErrors
		{
			get { return this.viewErrors; }
		}

		/// <summary>
		/// Clears all validation rules rooted at the specified root.
		/// </summary>
		/// <param name="root">The root.</param>
		/// <exception cref="System.ArgumentNullException">root</exception>
		public void ClearValidationsOfRoot(IValidationRuleProvider root)
		{
			if (root == null)
			{
				throw new ArgumentNullException("root");
			}

			// ToList snapshots the matching rules so that removing them does not disturb the
			// enumeration.
			foreach (ValidationRuleContainer rule in this.ValidationRules.Where(r => ReferenceEquals(r.ValidationRoot, root)).ToList())
			{
				this.ValidationRules.Remove(rule);
				// RemoveTarget drops the whole index entry for each leaf, including entries
				// contributed by other rules. Later lookups for that object then fall back to the
				// full scan.
				rule.ValidationTargets.Select(t => t.TargetPath.TryGetLeaf(rule.ValidationRoot)).ToList().ForEach(t => this.validationRules.RemoveTarget(t));
			}
		}

		/// <summary>
		/// Clears the validations on the specified target.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="property">The property.</param>
		public void ClearValidationsOnTarget(IDataValidator target, string property)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			if (string.IsNullOrEmpty(property))
			{
				this.ClearValidationsOnTarget(target);
			}

			foreach (ValidationRuleContainer rule in this.GetValidationRules(target, property).ToList())
			{
				// A rule with only one target path is removed entirely. Rules with several paths
				// only lose the paths that point at this target.
				if (rule.ValidationTargets.Count == 1)
				{
					this.ValidationRules.Remove(rule);
					rule.ValidationTargets.ForEach(t => this.validationRules.RemoveTarget(t.TargetPath.TryGetLeaf(rule.ValidationRoot)));
					continue;
				}

				// Only paths that both resolve to this target and list the property are removed.
				// The rule stays registered for its other targets.
				foreach (ValidationTargetPath targetPath in rule.ValidationTargets.Where(t => ReferenceEquals(t.TargetPath.TryGetLeaf(rule.ValidationRoot), target) && t.TargetProperties.Contains(property)).ToList())
				{
					rule.ValidationTargets.Remove(targetPath);
					this.validationRules.RemoveTarget(targetPath.TargetPath.TryGetLeaf(rule.ValidationRoot));
				}
			}
		}

		/// <summary>
		/// Clears the validations on the specified target.
		/// </summary>
		/// <param name="target">The target.</param>
		public void ClearValidationsOnTarget(IDataValidator target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			foreach (ValidationRuleContainer rule in this.GetValidationRules(target).ToList())
			{
				if (rule.ValidationTargets.Count == 1)
				{
					this.ValidationRules.Remove(rule);
					rule.ValidationTargets.ForEach(t => this.validationRules.RemoveTarget(t.TargetPath.TryGetLeaf(rule.ValidationRoot)));
					continue;
				}

				// ToList snapshots the matching paths so that removing them does not modify the
				// collection being enumerated.
				foreach (ValidationTargetPath targetPath in rule.ValidationTargets.Where(t => ReferenceEquals(t.TargetPath.TryGetLeaf(rule.ValidationRoot), target)).ToList())
				{
					rule.ValidationTargets.Remove(targetPath);
					this.validationRules.RemoveTarget(targetPath.TargetPath.TryGetLeaf(rule.ValidationRoot));
				}
			}
		}

		/// <summary>
		/// Disables the validation.
		/// </summary>
		public void DisableValidation()
		{
			this.SetValidation(false);
		}

		/// <summary>
		/// Enables the validation.
		/// </summary>
		public void EnableValidation()
		{
			this.SetValidation(true);
		}

		/// <summary>
		/// Gets a list of all properties which are currently validated.
		/// </summary>
		/// <returns>Array with the property names with validation rules attached.</returns>
		public IEnumerable<string> GetValidatedProperties(IDataValidator anchor)
		{
			if (anchor == null)
			{
				throw new ArgumentNullException("target");
			}

			List<string> result = new List<string>();
			foreach (ValidationRuleContainer rule in this.GetValidationRules(anchor))
			{
				foreach (ValidationTargetPath targetPath in rule.ValidationTargets)
				{
					// A path can resolve to another object or to nothing. Only paths whose leaf is
					// this exact instance contribute properties.
					object target = targetPath.TargetPath.TryGetLeaf(rule.ValidationRoot);
					if (ReferenceEquals(anchor, target))
					{
						foreach (string propertyName in targetPath.TargetProperties)
						{
							result.Add(propertyName);
						}
					}
				}
			}

			// The same property may come from several rules or paths. Duplicates are collapsed
			// with ordinal, case-sensitive comparison.
			return result.Distinct(StringComparer.Ordinal);
		}

		/// <summary>
		/// Gets validation errors for the given target and property.
		/// </summary>
		/// <param name="target">The target to get errors for.</param>
		/// <param name="propertyName">The property name to get errors for.</param>
		/// <returns>Enumeration of errors.</returns>
		public IEnumerable<string> GetValidationErrors(IDataValidator target, string propertyName)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// Evaluation is lazy, so ValidationMethod runs each time the result is enumerated. A
			// null or empty message means the rule passed.
			return this.GetValidationRules(target, propertyName).Select(r => r.ValidationMethod()).Where(s => !string.IsNullOrEmpty(s));
		}

		/// <summary>
		/// Gets the specified validation rules.
		/// </summary>
		/// <param name="target">The target object for which the rules require validation.</param>
		/// <returns>Enumeration of matching validation rules.</returns>
		public IEnumerable<ValidationRuleContainer> GetValidationRules(IDataValidator target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			List<ValidationRuleContainer> rules;
			// Fast path through the per-target index. When the target has no index entry, every
			// rule is scanned instead. This happens when its leaf was null at Add time or the
			// entry was dropped by RemoveTarget.
			if (this.validationRules.TryGetTargetRules(target, out rules))
			{
				foreach (ValidationRuleContainer rule in rules)
				{
					yield return rule;
				}

				yield break;
			}

			foreach (ValidationRuleContainer rule in this.ValidationRules)
			{
				if (rule.ValidationTargets.Any(t => ReferenceEquals(t.TargetPath.TryGetLeaf(rule.ValidationRoot), target)))
				{
					yield return rule;
				}
			}
		}

		/// <summary>
		/// Gets the specified validation rules.
		/// </summary>
		/// <param name="target">The target to query validation rules for.</param>
		/// <param name="propertyName">The property to search validation rules for.</param>
		/// <returns>Enumeration of matching validation rules.</returns>
		public IEnumerable<ValidationRuleContainer> GetValidationRules(IDataValidator target, string propertyName)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// A null or empty property name means all rules of the target.
			if (string.IsNullOrEmpty(propertyName))
			{
				foreach (ValidationRuleContainer rule in this.GetValidationRules(target))
				{
					yield return rule;
				}

				yield break;
			}

			foreach (ValidationRuleContainer rule in this.GetValidationRules(target))
			{
				// The property match is checked on any of the rule's target paths, not only on the
				// path that resolves to this target.
				if (rule.ValidationTargets.Any(t => t.TargetProperties.Contains(propertyName)))
				{
					yield return rule;
				}
			}
		}

		/// <summary>
		/// Gets all violated rules.
		/// </summary>
		/// <returns>An IEnumerable of all rules that violated.</returns>
		public IEnumerable<ValidationRuleContainer> GetViolatedRules()
		{
			// Every registered rule is evaluated. A rule counts as violated when its method
			// returns a non-empty message.
			return ValidationRules.Where(r => !string.IsNullOrEmpty(r.ValidationMethod()));
		}

		/// <summary>
		/// Evaluates every registered rule again and tells the validated targets, so their views show the current errors.
		/// </summary>
		public void Validate()
		{
			foreach (ValidationRuleContainer rule in this.ValidationRules.ToList())
			{
				this.RaiseErrorsChanged(rule);
			}
		}

		/// <summary>
		/// Determines whether this instance has errors.
		/// </summary>
		/// <returns><c>true</c> if this instance has errors; otherwise, <c>false</c>.</returns>
		public bool HasValidationErrors()
		{
			// Any stops at the first violated rule, so later rules are not evaluated.
			return this.GetViolatedRules().Any();
		}

		/// <summary>
		/// Determines whether the specified target has validation errors.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <returns><c>true</c> if the specified target has validation errors; otherwise, <c>false</c>.</returns>
		public bool HasValidationErrors(IDataValidator target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// Only rules reachable from this target are evaluated, via the index when it has an
			// entry.
			return this.GetValidationRules(target).Any(r => !string.IsNullOrEmpty(r.ValidationMethod()));
		}

		/// <summary>
		/// Raises the <see cref="INotifyDataErrorInfo.ErrorsChanged"/> event.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="property">The property.</param>
		public void RaiseErrorsChanged(IDataValidator target, string property)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			foreach (ValidationRuleContainer rule in this.GetValidationRules(target, property))
			{
				this.RaiseErrorsChanged(rule);
			}
		}

		/// <summary>
		/// Raises the <see cref="INotifyDataErrorInfo.ErrorsChanged"/> event only for those <see cref="IDataValidator"/> which the <see cref="ValidationRuleContainer"/> is using.
		/// </summary>
		/// <param name="rule">The rule.</param>
		public void RaiseErrorsChanged(ValidationRuleContainer rule)
		{
			if (rule == null)
			{
				throw new ArgumentNullException("rule");
			}

			foreach (ValidationTargetPath targetPath in rule.ValidationTargets)
			{
				// Leaves that are null or do not implement IDataValidator are skipped rather than
				// failing the notification loop.
				IDataValidator target = targetPath.TargetPath.TryGetLeaf(rule.ValidationRoot) as IDataValidator;
				if (target == null)
				{
					continue;
				}

				foreach (string property in targetPath.TargetProperties)
				{
					// One notification is sent per property listed on the path, so a target with
					// three properties is notified three times.
					target.NotifyOfErrorChange(property);
				}
			}
		}

		/// <summary>
		/// Adds all <see cref="ValidationRuleContainer"/> of the specified <paramref name="ruleProvider"/>.
		/// </summary>
		/// <param name="ruleProvider">The rule provider.</param>
		public void TryAddValidationRule(IValidationRuleProvider ruleProvider)
		{
			// A null provider is ignored instead of throwing.
			if (ruleProvider == null)
			{
				return;
			}

			// The rule list is materialized once and reused. Adding the same provider again
			// re-adds the same container instances rather than fresh ones.
			foreach (ValidationRuleContainer r in this.validationRuleContainerCache.GetOrAdd(ruleProvider, rp => rp.GetValidationRules().ToList()))
			{
				this.validationRules.Add(r);
			}
		}

		/// <summary>
		/// Sets the validation.
		/// </summary>
		/// <param name="isValidating">if set to <c>true</c> [is validating].</param>
		private void SetValidation(bool isValidating)
		{
			// Both target leaves and rule roots are switched. Identity-based Distinct sets each
			// object once even when it is shared by several rules. Elements that are null or not
			// an IDataValidator are skipped.
			foreach (IDataValidator item in this.validationRules.SelectMany(r => r.ValidationTargets.Select(t => t.TargetPath.TryGetLeaf(r.ValidationRoot))).Concat(this.validationRules.Select(r => (object)r.ValidationRoot)).Distinct(IdentityComparer<object>.Instance).OfType<IDataValidator>())
			{
				item.IsValidating = isValidating;
			}
		}

		[SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Reviewed. Suppression is OK here.")]
		private sealed class ValidationRuleContainerCollection : ICollection<ValidationRuleContainer>
		{
			/// <summary>
			/// Maps each leaf object, by reference, to the rules that target it. It is guarded by
			/// the same lock as validationRules.
			/// </summary>
			private readonly Dictionary<object, IdentitySet<ValidationRuleContainer>> targetCache;
			private readonly IdentitySet<ValidationRuleContainer> validationRules;

			/// <summary>
			/// Initializes a new instance of the <see cref="ValidationRuleContainerCollection"/> class.
			/// </summary>
			public ValidationRuleContainerCollection()
			{
				// Keys are compared by reference, so objects with custom Equals still get one
				// entry per instance.
				this.targetCache = new Dictionary<object, IdentitySet<ValidationRuleContainer>>(IdentityComparer<object>.Instance);
				this.validationRules = new IdentitySet<ValidationRuleContainer>();
			}

			/// <summary>
			/// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </summary>
			/// <returns>
			/// The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </returns>
			public int Count
			{
				// Every member locks on the validationRules set, so the main set and the
				// per-target index change together.
				get
				{
					this.LockValidationRules();
					try
					{
						return this.validationRules.Count;
					}
					finally
					{
						// Pairs with the Monitor.Enter in LockValidationRules.
						Monitor.Exit(this.validationRules);
					}
				}
			}

			/// <summary>
			/// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
			/// </summary>
			/// <returns>
			/// true if the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only; otherwise, false.
			/// </returns>
			public bool IsReadOnly
			{
				get { return false; }
			}

			#region Propagated public members

			/// <summary>
			/// Adds the specified rule.
			/// </summary>
			/// <param name="rule">The rule.</param>
			public void Add(ValidationRuleContainer rule)
			{
				this.LockValidationRules();
				try
				{
					this.validationRules.Add(rule);
					// Paths whose leaf cannot be resolved are only kept in the main set. Such
					// rules can only be found later through the full scan.
					foreach (object target in rule.ValidationTargets.Select(t => t.TargetPath.TryGetLeaf(rule.ValidationRoot)).WhereNotNull())
					{
						// A rule can appear under several targets when it has several paths.
						this.targetCache.GetOrAdd(target, t => new IdentitySet<ValidationRuleContainer>()).Add(rule);
					}
				}
				finally
				{
					Monitor.Exit(this.validationRules);
				}
			}

			/// <summary>
			/// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </summary>
			/// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
			public void Clear()
			{
				lock (this.validationRules)
				{
					this.validationRules.Clear();
					foreach (KeyValuePair<object, IdentitySet<ValidationRuleContainer>> targets in this.targetCache)
					{
						// Keys are kept with empty sets. TryGetTargetRules then still succeeds
						// with an empty list, and the full scan is not used for those targets.
						targets.Value.Clear();
					}
				}
			}

			/// <summary>
			/// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"/> contains a specific value.
			/// </summary>
			/// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
			/// <returns>
			/// true if <paramref name="item"/> is found in the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false.
			/// </returns>
			public bool Contains(ValidationRuleContainer item)
			{
				this.LockValidationRules();
				try
				{
					return this.validationRules.Contains(item);
				}
				finally
				{
					Monitor.Exit(this.validationRules);
				}
			}

			/// <summary>
			/// Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
			/// </summary>
			/// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.Generic.ICollection`1"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
			/// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
			public void CopyTo(ValidationRuleContainer[] array, int arrayIndex)
			{
				this.LockValidationRules();
				try
				{
					this.validationRules.CopyTo(array, arrayIndex);
				}
				finally
				{
					Monitor.Exit(this.validationRules);
				}
			}

			/// <summary>
			/// Returns an enumerator that iterates through the collection.
			/// </summary>
			/// <returns>
			/// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
			/// </returns>
			public IEnumerator<ValidationRuleContainer> GetEnumerator()
			{
				lock (this.validationRules)
				{
					// A copy is taken under the lock, so callers enumerate a snapshot without
					// holding the lock. Changes made during enumeration are not seen.
					return this.validationRules.ToList().GetEnumerator();
				}
			}

			/// <summary>
			/// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </summary>
			/// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
			/// <returns>
			/// true if <paramref name="item"/> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false. This method also returns false if <paramref name="item"/> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </returns>
			/// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
			public bool Remove(ValidationRuleContainer item)
			{
				bool success = false;
				this.LockValidationRules();
				try
				{
					// The rule is removed from every per-target set as well as from the main set,
					// so the index never returns a rule that is no longer registered.
					foreach (KeyValuePair<object, IdentitySet<ValidationRuleContainer>> targets in this.targetCache)
					{
						targets.Value.Remove(item);
					}

					success = this.validationRules.Remove(item);
				}
				finally
				{
					Monitor.Exit(this.validationRules);
				}

				return success;
			}
			#endregion

			public void RemoveTarget(object target)
			{
				this.LockValidationRules();
				try
				{
					this.targetCache.Remove(target);
				}
				finally
				{
					Monitor.Exit(this.validationRules);
				}
			}

			public bool TryGetTargetRules(object target, out List<ValidationRuleContainer> rules)
			{
				bool result = false;
				IdentitySet<ValidationRuleContainer> targetRules;
				this.LockValidationRules();

				try
				{
					if (this.targetCache.TryGetValue(target, out targetRules))
					{
						// A copy is returned so the caller can iterate after the lock is released.
						rules = targetRules.ToList();
						result = true;
					}
					else
					{
						rules = null;
					}
				}
				finally
				{
					Monitor.Exit(this.validationRules);
				}

				return result;
			}

			#region IEnumerable implementation
			/// <summary>
			/// Returns an enumerator that iterates through a collection.
			/// </summary>
			/// <returns>
			/// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
			/// </returns>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.validationRules.GetEnumerator();
			}
			#endregion

			private void LockValidationRules()
			{
				Monitor.Enter(this.validationRules);
			}
		}
	}
}

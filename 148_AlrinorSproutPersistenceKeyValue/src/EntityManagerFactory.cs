/*
 * Adapts a Cyvovan entity manager factory to the Sprout factory contract. It hands out read-only
 * or writable entity managers, empties or drops the root namespace, generates keys, and checks
 * types against the set given at construction. Most members call ThrowIfDisposed first. Dispose
 * disposes the wrapped factory and sets the flag that ThrowIfDisposed reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Persistence.KeyValue
{
	/// <summary>
	/// Wraps a Cyvovan entity manager factory and hands out read-only or writable entity
	/// managers over the repository's root namespace.
	/// </summary>
	public sealed class EntityManagerFactory : IEntityManagerFactory
	{
		private readonly Cyvovan.Persistence.EntityManagerFactory emf;
		/// <summary>
		/// Set of declared types that IsDeclared looks up.
		/// </summary>
		private readonly HashSet<Type> types;
		private bool disposed;
		
		public EntityManagerFactory(Cyvovan.Persistence.EntityManagerFactory emf, HashSet<Type> types)
		{
			if (emf == null) {
				throw new ArgumentNullException("emf");
			}
			this.emf = emf;
			this.types = types;
		}

		public void CleanRootNamespace()
		{
			emf.Clear();

			// Empties each table by scanning every cell and deleting its key; the tables
			// themselves remain.
			foreach (string tableName in emf.RootNamespace.Tables) {
				using (Cyvovan.ITable table = emf.RootNamespace.OpenTable(tableName)) {
					using (Cyvovan.ITableScanner scanner = table.CreateScanner()) {
						using (Cyvovan.ITableMutator mutator = table.CreateMutator()) {
							var cell = new Cyvovan.Cell();
							while (scanner.Move(cell)) {
								mutator.Delete(cell.Key);
							}
						}
					}
				}
			}
		}

		public void Close()
		{
			ThrowIfDisposed();
			Dispose();
		}

		public IEntityManager CreateEntityManager(EntityManagerFactoryBehaviors behaviors = EntityManagerFactoryBehaviors.Default)
		{
			ThrowIfDisposed();
			// Any flag combination that includes ReadOnly yields the read-only wrapper.
			if ((behaviors & EntityManagerFactoryBehaviors.ReadOnly) > 0) {
				return new ReadOnlyEntityManager(emf.CreateEntityManager());
			}
			return new EntityManager(emf.CreateEntityManager());
		}

		public void Dispose()
		{
			if (emf != null) {
				emf.Dispose();
			}
			disposed = true;
		}

		public void DropRootNamespace()
		{
			ThrowIfDisposed();
			// Trimming slashes turns "/" into an empty name, which is refused; "/app/" becomes
			// "app".
			string name = emf.RootNamespace.Name.Trim('/');
			if (string.IsNullOrEmpty(name)) {
				throw new InvalidOperationException("Trying to drop system root namespace");
			}
			emf.Clear();
			emf.Client.DropNamespace(name, Cyvovan.DropDispositions.Deep | Cyvovan.DropDispositions.IncludeTables);
		}

		public string GenerateId()
		{
			return Cyvovan.Key.Generate();
		}

		public bool IsDeclared(Type type)
		{
			if (type == null) {
				throw new ArgumentNullException("type");
			}
			ThrowIfDisposed();
			return types.Contains(type);
		}

		private void ThrowIfDisposed()
		{
			if (disposed) {
				throw new ObjectDisposedException(GetType().ToString());
			}
		}
	}
}

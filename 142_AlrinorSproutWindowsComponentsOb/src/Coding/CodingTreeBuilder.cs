/*
 * Builds and keeps up to date three inspector tree roots for coding data: the first code table of
 * the project's code lookup table, the field code table made from that lookup table, and free
 * codes plus technical points grouped by data source. OnCreateTrees does a full build from the
 * query cache. OnTreesMerged either rebuilds the free code branch on a reload or applies the new,
 * removed and modified entities through UpdateFreeCodes. The three container nodes are created
 * once in the constructor; afterwards only their values and children are replaced, so the roots
 * handed out stay the same objects. A single lock object is taken around the child rebuilds so
 * that they do not interleave.
 */
using Alrinor.Sprout.Dom.Features;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using SproutWindowsResources = Alrinor.Sprout.Windows.Components.ObjectInspector.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
	/// <summary>
	/// Overrides the TreeBuilderBase hooks for creating, clearing and change detection. Every node
	/// it builds carries one of the "ObjectInspectorTreeViewIds.Codings..." identifiers, or an
	/// empty id array for leaf nodes.
	/// </summary>
	internal sealed class CodingTreeBuilder : TreeBuilderBase
	{
		/// <summary>
		/// Held by OnClear, CreateFreeCodes and the locked part of UpdateFreeCodes, and around each
		/// code table reload in CreateCodeTables.
		/// </summary>
		private readonly object codingTreeRootSync;

		/// <summary>
		/// Shows the table returned by CreateFieldCodes on the lookup table, or the NoCodeTable
		/// placeholder when there is none.
		/// </summary>
		private readonly NodeViewModel<BaseViewModel> fieldCodeTableNode;

		/// <summary>
		/// Shows only the first code table of the lookup table, or the NoCodeTable placeholder.
		/// </summary>
		private readonly NodeViewModel<BaseViewModel> firstCodeTableNode;

		/// <summary>
		/// Its children are one node per data source, keyed by the data source id. Each of those
		/// holds free code and technical point nodes keyed by entity Id, which is the key
		/// UpdateFreeCodes uses to find and remove them.
		/// </summary>
		private readonly CategoryContainerNodeViewModel freeCodeNode;

		private readonly RootContainerViewModel codeTableRoot;

		private readonly RootContainerViewModel fieldCodeTableRoot;

		private readonly RootContainerViewModel freeCodesRoot;
		/// <summary>
		/// Both code table nodes start with the NoCodeTable placeholder, so the tree has a value
		/// before CreateCodeTables has run. The roots are built here around the nodes, which later
		/// code mutates but never replaces.
		/// </summary>
		public CodingTreeBuilder()
		{
			codingTreeRootSync = new object();
			firstCodeTableNode = new NodeViewModel<BaseViewModel>("FirstCodingTableNode", new BaseViewModel(SproutWindowsResources.Inspector_CodeTable_Name), new string[]
			{
				"ObjectInspectorTreeViewIds.Codings"
			})
			{
				Value = CodeTableViewModel.NoCodeTable
			};
			fieldCodeTableNode = new NodeViewModel<BaseViewModel>("FieldCodeTableNode", new BaseViewModel(SproutWindowsResources.Inspector_CodeTable_Name), new string[]
			{
				"ObjectInspectorTreeViewIds.Codings"
			})
			{
				Value = CodeTableViewModel.NoCodeTable
			};
			freeCodeNode = new CategoryContainerNodeViewModel("FreeCodesNode", SproutWindowsResources.InspectorCodingTab_FreeCodes, new string[]
			{
				"ObjectInspectorTreeViewIds.Codings"
			});
			codeTableRoot = new RootContainerViewModel(firstCodeTableNode);
			fieldCodeTableRoot = new RootContainerViewModel(fieldCodeTableNode);
			freeCodesRoot = new RootContainerViewModel(freeCodeNode);
		}
		public RootContainerViewModel CodeTableRoot
		{
			get
			{
				return codeTableRoot;
			}
		}
		public RootContainerViewModel FieldCodeTableRoot
		{
			get
			{
				return fieldCodeTableRoot;
			}
		}
		public RootContainerViewModel FreeCodesRoot
		{
			get
			{
				return freeCodesRoot;
			}
		}
		/// <summary>
		/// Yields the roots in a fixed order: code table, then field code table, then free codes.
		/// </summary>
		internal System.Collections.Generic.IEnumerable<Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels.RootContainerViewModel> Roots
		{
			get
			{
				yield return this.CodeTableRoot;
				yield return this.FieldCodeTableRoot;
				yield return this.FreeCodesRoot;
			}
		}
		/// <summary>
		/// Touches only the free code branch; the code table nodes stay as they are. A reload
		/// rebuilds from the cache, but only when the cache holds at least one FreeCode; otherwise
		/// the branch is emptied, even if technical points exist. Any other change goes through
		/// UpdateFreeCodes, which throws on Reload, so this check must come first.
		/// </summary>
		public void OnTreesMerged(DomainItemViewModelContext context, CancellationToken cancellationToken, ModelChangedEventArgs modelChanged, TreeBuilderBase secondBuilder)
		{
			if (modelChanged.Reload)
			{
				if (((ICollection<FreeCode>)((IQueryCache)context.QueryCache).FreeCodes).Count > 0)
				{
					this.CreateFreeCodes(context, cancellationToken);
				}
				else
				{
					this.freeCodeNode.Children.Clear(true, false);
				}
			}
			else
			{
				this.UpdateFreeCodes(context, cancellationToken, modelChanged);
			}
		}
		/// <summary>
		/// Throws ArgumentNullException for a null table. Otherwise it wraps the table in a
		/// CodeTableViewModel and lets the private overload rebuild the node's groups, codes and
		/// attributes. CreateCodeTables uses this overload for the field code table.
		/// </summary>
		internal static void ReloadCodeTable(DomainItemViewModelContext context, CancellationToken cancellationToken, NodeViewModel<BaseViewModel> node, ICodeTable codeTable, ICodeLookupTable codeLookupTable)
		{
			if (codeTable == null)
			{
				throw new ArgumentNullException("codeTable");
			}
			CodeTableViewModel codeTableViewModel = new CodeTableViewModel(context, codeTable);
			CodingTreeBuilder.ReloadCodeTable(cancellationToken, node, codeTableViewModel);
		}
		/// <summary>
		/// A change counts when it touches any FreeCode or CodeTable entity, or when the base class
		/// reports one.
		/// </summary>
		internal override bool HasChanges(ModelChangedEventArgs model)
		{
			return ((PersistenceCatalogEventArgs)model).AnyChangesOfType<FreeCode>() || ((PersistenceCatalogEventArgs)model).AnyChangesOfType<CodeTable>() || base.HasChanges(model);
		}
		/// <summary>
		/// When free codes changed, the answer depends only on whether a FreeCode "DateTime"
		/// property was modified. For example, an operation that edits some other property of a
		/// free code returns false. Without free code changes, a new tree is needed whenever the
		/// change's Source differs from the default ModelChangingSource.
		/// </summary>
		internal override bool NeedNewTree(ModelChangedEventArgs model)
		{
			if (((PersistenceCatalogEventArgs)model).AnyChangesOfType<FreeCode>())
			{
				return CodingTreeBuilder.IsFreeCodeTimeOffsetModified(((ModelEventArgs)model).Operation);
			}
			return ((ModelEventArgs)model).Source != default(ModelChangingSource);
		}
		/// <summary>
		/// Puts both code table nodes back on the placeholder and empties the free code branch, all
		/// while holding the lock.
		/// </summary>
		protected override void OnClear()
		{
			lock (this.codingTreeRootSync)
			{
				this.ClearCodeTableNodes();
				this.freeCodeNode.Children.Clear(true, true);
			}
		}
		/// <summary>
		/// Full build. Code tables are built only when the query cache holds at least one
		/// CodeTable; CreateCodeTables then reads them from the project perspective's lookup table,
		/// not from the cache. Free codes follow the same pattern, using the cache's FreeCodes
		/// count.
		/// </summary>
		protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
		{
			IDocumentContext documentContext = vmContext.DocumentContext;
			if (((ICollection<CodeTable>)((IQueryCache)documentContext.QueryCache).CodeTables).Count > 0)
			{
				this.CreateCodeTables(vmContext, cancellationToken);
			}
			else
			{
				this.ClearCodeTableNodes();
			}
			if (((ICollection<FreeCode>)((IQueryCache)documentContext.QueryCache).FreeCodes).Count > 0)
			{
				this.CreateFreeCodes(vmContext, cancellationToken);
			}
			else
			{
				this.freeCodeNode.Children.Clear(true, false);
			}
		}
		/// <summary>
		/// Builds a leaf node for a technical point. The object parameters are cast, so passing any
		/// other type throws InvalidCastException. The node id is the entity Id and the view model
		/// takes the point's own DateTime.
		/// </summary>
		private static NodeViewModel<FreeCodeInfoGridViewModel> CreateFreeCodeNode(object domainItemViewModelContext, object technicalPoint)
		{
			DomainItemViewModelContext context = (DomainItemViewModelContext)domainItemViewModelContext;
			ITechnicalPoint point = (ITechnicalPoint)technicalPoint;
			EntityRepresentation entityRepresentation = ((IMetadataProvider)point).Representation(context.DocumentContext.Perspective);
			return new NodeViewModel<FreeCodeInfoGridViewModel>(((Entity)technicalPoint).Id, new FreeCodeInfoGridViewModel(context, point, entityRepresentation, string.Empty, ((TechnicalPoint)technicalPoint).DateTime), new string[0]);
		}
		/// <summary>
		/// Same as CreateFreeCodeNode, but for a free code entry: the id comes from the entity Id
		/// and the date from the FreeCode's DateTime.
		/// </summary>
		private static NodeViewModel<FreeCodeInfoGridViewModel> CreateFreeCodeEntryNode(object domainItemViewModelContext, object freeCode)
		{
			DomainItemViewModelContext context = (DomainItemViewModelContext)domainItemViewModelContext;
			IFreeCode code = (IFreeCode)freeCode;
			EntityRepresentation entityRepresentation = ((IMetadataProvider)code).Representation(context.DocumentContext.Perspective);
			return new NodeViewModel<FreeCodeInfoGridViewModel>(((Entity)freeCode).Id, new FreeCodeInfoGridViewModel(context, code, entityRepresentation, string.Empty, ((FreeCode)freeCode).DateTime), new string[0]);
		}
		/// <summary>
		/// Returns false when the operation, its context or its ModifiedProperties list is null; a
		/// composite operation must also pass this check before its parts are examined. A
		/// CompositeOperation is true if any child operation, checked recursively, is true.
		/// Otherwise the operation is true only if it lists a modified property declared on
		/// FreeCode and named "DateTime".
		/// </summary>
		private static bool IsFreeCodeTimeOffsetModified(object operation)
		{
			IList<ModifiedProperty> list;
			IOperationContext operationContext;
			if ((operationContext = ((operation != null) ? ((IOperation)operation).Context : null)) == null || (list = operationContext.ModifiedProperties) == null)
			{
				return false;
			}
			CompositeOperation compositeOperation = operation as CompositeOperation;
			if (compositeOperation != null)
			{
				return compositeOperation.Operations.Any(new Func<Operation, bool>(CodingTreeBuilder.IsFreeCodeTimeOffsetModified));
			}
			return list.Any((ModifiedProperty m) => m.Property.InterfaceType == typeof(FreeCode) && m.Property.Name == "DateTime");
		}
		/// <summary>
		/// Rebuilds one code table node in three levels: groups, the codes of each group, and the
		/// attributes of each code. Group ids are "CodeGroup" plus the group index. Code ids join
		/// the group id, the code name and the code kind with underscores; for example, a code "A"
		/// of kind K in the first group gets "CodeGroup0_A_K".
		/// </summary>
		private static void ReloadCodeTable(CancellationToken cancellationToken, NodeViewModel<BaseViewModel> node, object codeTableViewModel)
		{
			node.Value = (BaseViewModel)codeTableViewModel;
			node.Value.Name = ((BaseViewModel)codeTableViewModel).Name;
			// The outer appender clears the existing group nodes before any new ones are added, so
			// repeated reloads replace the children rather than append to them.
			using (NodeViewModelListAppender nodeViewModelListAppender = new NodeViewModelListAppender(node.Children))
			{
				nodeViewModelListAppender.Clear();
				for (int i = 0; i < ((CodeTableViewModel)codeTableViewModel).CodeGroups.Count; i++)
				{
					CodeGroupGridViewModel codeGroup = ((CodeTableViewModel)codeTableViewModel).CodeGroups[i];
					string text = "CodeGroup" + i.ToString();
					CodeGroupNodeViewModel codeGroupNodeViewModel = new CodeGroupNodeViewModel(text, codeGroup, new string[]
					{
						"ObjectInspectorTreeViewIds.Codings.CodeTable"
					});
					nodeViewModelListAppender.Add(codeGroupNodeViewModel);
					using (NodeViewModelListAppender codeAppender = new NodeViewModelListAppender(codeGroupNodeViewModel.Children))
					{
						List<CodeGridViewModel> list = codeGroup.Codes.ToList<CodeGridViewModel>();
						for (int j = 0; j < list.Count; j++)
						{
							string id = text + "_" + list[j].Name + "_" + list[j].CodeKind;
							// Copies of the loop indices are captured because the lambda below
							// outlives the iteration. A for loop shares one variable across
							// iterations, so capturing i or j directly would see their final
							// values.
							int indexCode = j;
							int indexCodeGroup = i;
							CodeGridViewModel codeGridViewModel = list[j];
							ObjectReference<CodeTable, ICode> reference;
							// Codes of a field code table get no ObjectReference. Codes of a
							// regular table get one that resolves the code by position: with
							// indexCodeGroup 1 and indexCode 2 it yields
							// table.CodeGroups[1].Codes[2].
							if (((CodeTableViewModel)codeTableViewModel).IsFieldCodeTable)
							{
								reference = null;
							}
							else
							{
								CodeTable codeTable = (CodeTable)((CodeTableViewModel)codeTableViewModel).CodeTable;
								reference = ObjectReference.Create<CodeTable, ICode>(codeTable, table => table.CodeGroups[indexCodeGroup].Codes[indexCode]);
							}
							CodeNodeViewModel codeNodeViewModel = new CodeNodeViewModel(id, ((DomainItemViewModel)codeGridViewModel).DomainObject, reference, codeGroupNodeViewModel.Value, new string[]
							{
								"ObjectInspectorTreeViewIds.Codings.CodeTable.CodeGroup"
							});
							codeAppender.Add(codeNodeViewModel);
							using (NodeViewModelListAppender attributeAppender = new NodeViewModelListAppender(codeNodeViewModel.Children))
							{
								// Adds one attribute node for each attribute on the code's view
								// model; these leaves carry no tree view id.
								foreach (CodeAttributeGridViewModel value in codeNodeViewModel.Value.Attributes)
								{
									attributeAppender.Add(new CodeAttributeNodeViewModel(value, new string[0]));
								}
							}
							// Cancellation is checked after each code and again after each group,
							// so a cancelled build stops with OperationCanceledException part of
							// the way through.
							cancellationToken.ThrowIfCancellationRequested();
						}
					}
					cancellationToken.ThrowIfCancellationRequested();
				}
			}
		}
		/// <summary>
		/// Object-typed variant of the public overload: it casts the context and table, and throws
		/// ArgumentNullException for a null table. CreateCodeTables uses it for the first code
		/// table.
		/// </summary>
		private static void ReloadCodeTable(object context, CancellationToken cancellationToken, NodeViewModel<BaseViewModel> node, object codeTable)
		{
			if (codeTable == null)
			{
				throw new ArgumentNullException("codeTable");
			}
			CodeTableViewModel codeTableViewModel = new CodeTableViewModel((DomainItemViewModelContext)context, (ICodeTable)codeTable);
			CodingTreeBuilder.ReloadCodeTable(cancellationToken, node, codeTableViewModel);
		}
		/// <summary>
		/// Puts both code table nodes back on the NoCodeTable placeholder and removes their
		/// children. It takes no lock itself; OnClear calls it while holding one.
		/// </summary>
		private void ClearCodeTableNodes()
		{
			this.firstCodeTableNode.Value = CodeTableViewModel.NoCodeTable;
			this.firstCodeTableNode.Children.Clear(true, true);
			this.fieldCodeTableNode.Value = CodeTableViewModel.NoCodeTable;
			this.fieldCodeTableNode.Children.Clear(true, true);
		}
		/// <summary>
		/// Needs a ProjectPerspective with a code lookup table; when either is missing, both code
		/// table nodes are reset. Only the first table of the lookup table is shown, and the field
		/// code table comes from CreateFieldCodes. Each existing table is reloaded under the lock;
		/// a missing one resets its node to the placeholder.
		/// </summary>
		private void CreateCodeTables(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
		{
			IDocumentContext documentContext = vmContext.DocumentContext;
			ProjectPerspective projectPerspective = ((documentContext != null) ? documentContext.Perspective : null) as ProjectPerspective;
			if (projectPerspective == null)
			{
				this.ClearCodeTableNodes();
				return;
			}
			CodeLookupTable codeLookupTable = (CodeLookupTable)projectPerspective.CodeLookupTable;
			// The cast to object forces a reference comparison with null, so any == operator the
			// type may define is bypassed.
			if ((object)codeLookupTable == null)
			{
				this.ClearCodeTableNodes();
				return;
			}
			ICodeTable codeTable = codeLookupTable.CodeTables.FirstOrDefault<ICodeTable>();
			if (codeTable != null)
			{
				lock (this.codingTreeRootSync)
				{
					CodingTreeBuilder.ReloadCodeTable((object)vmContext, cancellationToken, this.firstCodeTableNode, (object)codeTable);
				}
			}
			else
			{
				this.firstCodeTableNode.Value = CodeTableViewModel.NoCodeTable;
				this.firstCodeTableNode.Children.Clear(true, false);
			}
			ICodeTable fieldCodeTable = ((ICodeLookupTable)codeLookupTable).CreateFieldCodes();
			if (fieldCodeTable != null)
			{
				lock (this.codingTreeRootSync)
				{
					CodingTreeBuilder.ReloadCodeTable(vmContext, cancellationToken, this.fieldCodeTableNode, fieldCodeTable, (ICodeLookupTable)codeLookupTable);
				}
			}
			else
			{
				this.fieldCodeTableNode.Value = CodeTableViewModel.NoCodeTable;
				this.fieldCodeTableNode.Children.Clear(true, false);
			}
		}
		/// <summary>
		/// Clears the branch and rebuilds one node per data source listed in the cache. A data
		/// source whose free code set is empty is skipped entirely, even if it has technical
		/// points. Every listed data source must be a key in both dictionaries, because the
		/// indexers throw KeyNotFoundException on a missing key. Free code entries are added before
		/// technical point entries, and cancellation is checked once, after all data sources are
		/// done.
		/// </summary>
		private void CreateFreeCodes(DomainItemViewModelContext domainItemViewModelContext, CancellationToken cancellationToken)
		{
			lock (this.codingTreeRootSync)
			{
				this.freeCodeNode.Children.Clear(true, false);
				IQueryCache queryCache = (IQueryCache)domainItemViewModelContext.QueryCache;
				foreach (DataSource dataSource in (IEnumerable<DataSource>)queryCache.DataSources)
				{
					ISet<FreeCode> freeCodes = ((IDictionary<IDataSource, ISet<FreeCode>>)queryCache.DataSourceToFreeCodes)[dataSource];
					if (freeCodes.Count == 0)
					{
						continue;
					}
					NodeViewModel<DataSourceGridViewModel> nodeViewModel = new NodeViewModel<DataSourceGridViewModel>(dataSource.Id, new DataSourceGridViewModel(domainItemViewModelContext, (IDataSource)dataSource, ((IMetadataProvider)dataSource).Representation(domainItemViewModelContext.DocumentContext.Perspective), string.Empty, dataSource.Created), new string[]
					{
						"ObjectInspectorTreeViewIds.Codings.DataSource"
					});
					foreach (FreeCode freeCode in freeCodes)
					{
						nodeViewModel.Children.Add(CodingTreeBuilder.CreateFreeCodeEntryNode(domainItemViewModelContext, freeCode));
					}
					foreach (TechnicalPoint technicalPoint in ((IDictionary<IDataSource, ISet<TechnicalPoint>>)queryCache.DataSourceToTechnicalPoints)[dataSource])
					{
						nodeViewModel.Children.Add(CodingTreeBuilder.CreateFreeCodeNode(domainItemViewModelContext, technicalPoint));
					}
					this.freeCodeNode.Children.Add(nodeViewModel);
				}
				cancellationToken.ThrowIfCancellationRequested();
			}
		}
		/// <summary>
		/// Applies changes without a rebuild and throws InvalidOperationException on a reload. It
		/// returns at once unless FreeCode, TechnicalPoint or GenericSettings entities changed.
		/// </summary>
		private void UpdateFreeCodes(DomainItemViewModelContext domainItemViewModelContext, CancellationToken cancellationToken, ModelChangedEventArgs modelChanged)
		{
			if (modelChanged.Reload)
			{
				throw new InvalidOperationException();
			}
			PersistenceCatalogEventArgs catalogChanges = (PersistenceCatalogEventArgs)modelChanged;
			if (!catalogChanges.AnyChangesOfType<FreeCode>() && !catalogChanges.AnyChangesOfType<TechnicalPoint>() && !catalogChanges.AnyChangesOfType<GenericSettings>())
			{
				return;
			}
			HashSet<NodeViewModel> modifiedContainers = new HashSet<NodeViewModel>();
			lock (this.codingTreeRootSync)
			{
				List<DomainObjectDifference> differences;
				// True when the modified settings contain a "TechPointsModifications" entry with
				// at least one difference whose property type is GenericSettings or bool. In that
				// case every technical point node under every data source is refreshed with a new
				// representation.
				bool refreshTechnicalPoints = catalogChanges.ModifiedSettings != null
					&& catalogChanges.ModifiedSettings.TryGetValue("TechPointsModifications", out differences)
					&& (differences.Any((DomainObjectDifference dod) => dod.ModifiedProperty.Property.PropertyType == typeof(GenericSettings))
						|| differences.Any((DomainObjectDifference dod) => dod.ModifiedProperty.Property.PropertyType == typeof(bool)));
				if (refreshTechnicalPoints)
				{
					foreach (NodeViewModel<DataSourceGridViewModel> dataSourceNode in this.freeCodeNode.Children.OfType<NodeViewModel<DataSourceGridViewModel>>())
					{
						foreach (FreeCodeInfoGridViewModel freeCodeInfo in dataSourceNode.Children.OfType<NodeViewModel<FreeCodeInfoGridViewModel>>().Select((NodeViewModel<FreeCodeInfoGridViewModel> n) => n.Value))
						{
							TechnicalPoint technicalPoint = freeCodeInfo.DomainObject as TechnicalPoint;
							if (technicalPoint != null)
							{
								freeCodeInfo.UpdateTechnicalPoint(technicalPoint, ((IMetadataProvider)technicalPoint).Representation(domainItemViewModelContext.DocumentContext.Perspective));
							}
							cancellationToken.ThrowIfCancellationRequested();
						}
					}
				}
				// New free codes go under their data source's node, which is created on first
				// need. Codes without a data source are ignored.
				foreach (FreeCode freeCode in catalogChanges.NewEntitiesOfType<FreeCode>())
				{
					IDataSource dataSource = freeCode.DataSource;
					if (dataSource == null)
					{
						continue;
					}
					NodeViewModel dataSourceNode = null;
					if (!this.freeCodeNode.Children.TryGetValue(((IMetadataProvider)dataSource).Id(), out dataSourceNode))
					{
						dataSourceNode = new NodeViewModel<DataSourceGridViewModel>(((IMetadataProvider)dataSource).Id(), new DataSourceGridViewModel(domainItemViewModelContext, dataSource, ((IMetadataProvider)dataSource).Representation(domainItemViewModelContext.DocumentContext.Perspective), string.Empty, dataSource.Created), new string[]
						{
							"ObjectInspectorTreeViewIds.Codings.DataSource"
						});
						this.freeCodeNode.Children.Add(dataSourceNode);
					}
					dataSourceNode.Children.Add(CodingTreeBuilder.CreateFreeCodeEntryNode(domainItemViewModelContext, freeCode));
					cancellationToken.ThrowIfCancellationRequested();
				}
				// Removes the entry by Id. A data source node that ends up with no children is
				// removed as well, so empty groups do not remain.
				foreach (FreeCode freeCode in catalogChanges.RemovedEntitiesOfType<FreeCode>())
				{
					IDataSource dataSource = freeCode.DataSource;
					if (dataSource == null)
					{
						continue;
					}
					NodeViewModel dataSourceNode = null;
					if (this.freeCodeNode.Children.TryGetValue(((IMetadataProvider)dataSource).Id(), out dataSourceNode))
					{
						dataSourceNode.Children.RemoveById(freeCode.Id);
						if (dataSourceNode.Children.Count == 0)
						{
							this.freeCodeNode.Children.Remove(dataSourceNode);
						}
					}
					cancellationToken.ThrowIfCancellationRequested();
				}
				// Modified free codes are updated in place; when the data source or entry node is
				// not found, the code is skipped rather than added. The parent container is
				// recorded so its view can be reset once at the end.
				foreach (FreeCode freeCode in catalogChanges.ModifiedEntitiesOfType<FreeCode>())
				{
					IDataSource dataSource = freeCode.DataSource;
					if (dataSource == null)
					{
						continue;
					}
					NodeViewModel dataSourceNode = null;
					NodeViewModel freeCodeEntryNode = null;
					if (!this.freeCodeNode.Children.TryGetValue(((IMetadataProvider)dataSource).Id(), out dataSourceNode) || !dataSourceNode.Children.TryGetValue(freeCode.Id, out freeCodeEntryNode))
					{
						continue;
					}
					FreeCodeInfoGridViewModel freeCodeInfoGridViewModel = freeCodeEntryNode.ValueViewModel as FreeCodeInfoGridViewModel;
					if (freeCodeInfoGridViewModel != null)
					{
						freeCodeInfoGridViewModel.UpdateFreeCode(freeCode, ((IMetadataProvider)freeCode).Representation(domainItemViewModelContext.DocumentContext.Perspective));
					}
					modifiedContainers.AddIfNotNull<NodeViewModel>(freeCodeEntryNode.Parent);
					cancellationToken.ThrowIfCancellationRequested();
				}
			}
			// These three passes mirror the free code passes, for technical points, and run after
			// the lock is released. New points likewise create their data source node when it is
			// missing.
			foreach (TechnicalPoint technicalPoint in catalogChanges.NewEntitiesOfType<TechnicalPoint>())
			{
				IDataSource dataSource = technicalPoint.DataSource;
				if (dataSource == null)
				{
					continue;
				}
				NodeViewModel dataSourceNode = null;
				if (!this.freeCodeNode.Children.TryGetValue(((IMetadataProvider)dataSource).Id(), out dataSourceNode))
				{
					dataSourceNode = new NodeViewModel<DataSourceGridViewModel>(((IMetadataProvider)dataSource).Id(), new DataSourceGridViewModel(domainItemViewModelContext, dataSource, ((IMetadataProvider)dataSource).Representation(domainItemViewModelContext.DocumentContext.Perspective), string.Empty, dataSource.Created), new string[]
					{
						"ObjectInspectorTreeViewIds.Codings.DataSource"
					});
					this.freeCodeNode.Children.Add(dataSourceNode);
				}
				dataSourceNode.Children.Add(CodingTreeBuilder.CreateFreeCodeNode(domainItemViewModelContext, technicalPoint));
				cancellationToken.ThrowIfCancellationRequested();
			}
			// Removes the technical point by Id and drops the data source node once it is empty.
			foreach (TechnicalPoint technicalPoint in catalogChanges.RemovedEntitiesOfType<TechnicalPoint>())
			{
				IDataSource dataSource = technicalPoint.DataSource;
				if (dataSource == null)
				{
					continue;
				}
				NodeViewModel dataSourceNode = null;
				if (this.freeCodeNode.Children.TryGetValue(((IMetadataProvider)dataSource).Id(), out dataSourceNode))
				{
					dataSourceNode.Children.RemoveById(technicalPoint.Id);
					if (dataSourceNode.Children.Count == 0)
					{
						this.freeCodeNode.Children.Remove(dataSourceNode);
					}
				}
				cancellationToken.ThrowIfCancellationRequested();
			}
			// Modified technical points are refreshed in place; their parents are not added to
			// modifiedContainers.
			foreach (TechnicalPoint technicalPoint in catalogChanges.ModifiedEntitiesOfType<TechnicalPoint>())
			{
				IDataSource dataSource = technicalPoint.DataSource;
				if (dataSource == null)
				{
					continue;
				}
				NodeViewModel dataSourceNode = null;
				NodeViewModel technicalPointNode = null;
				if (!this.freeCodeNode.Children.TryGetValue(((IMetadataProvider)dataSource).Id(), out dataSourceNode) || !dataSourceNode.Children.TryGetValue(technicalPoint.Id, out technicalPointNode))
				{
					continue;
				}
				FreeCodeInfoGridViewModel freeCodeInfoGridViewModel = technicalPointNode.ValueViewModel as FreeCodeInfoGridViewModel;
				if (freeCodeInfoGridViewModel != null)
				{
					freeCodeInfoGridViewModel.UpdateTechnicalPoint(technicalPoint, ((IMetadataProvider)technicalPoint).Representation(domainItemViewModelContext.DocumentContext.Perspective));
				}
				cancellationToken.ThrowIfCancellationRequested();
			}
			// Resets each container that held a modified free code exactly once, after all passes.
			// Because modifiedContainers is a HashSet, a data source with several modified codes
			// is reset only once.
			foreach (NodeViewModel container in modifiedContainers)
			{
				container.Children.RaiseResetOnChildrenView();
			}
		}
	}
}

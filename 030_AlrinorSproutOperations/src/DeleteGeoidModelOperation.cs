/*
 * Decides whether a geoid model may be deleted and adds it to a delete context. Predefined models
 * and models still referenced by transformation sets cannot be deleted.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed class DeleteGeoidModelOperation : GenericDeleteOperation<GeoidModel>
	{
		internal DeleteGeoidModelOperation(DeleteContext deleteContext) : base(deleteContext)
		{
		}

		protected override bool CanDelete(OperationUnit operationUnit)
		{
			QueryCache queryCache;
			GeoidModel entity;

			queryCache = operationUnit.QueryCache;
			entity = Entity;
			return DeleteGeoidModelOperation.CanDelete(operationUnit, queryCache, entity);
		}

		internal static bool CanDelete(OperationUnit operationUnit, QueryCache queryCache, GeoidModel geoidModel)
		{
			if (geoidModel == null) {
				throw new ArgumentNullException("geoidModel");
			}

			if (GeoidModelManager.Instance.IsPredefinedGeoidModel(geoidModel)) {
				return false;
			}

			// Deletable only when the query cache lists no transformation sets for this model.
			return queryCache.GeoidModelToTransformationSets [geoidModel].Count == 0;
		}

		internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IGeoidModel geoidModel)
		{
			if (!operation.Contains(geoidModel)) {
				// The model is queued only when every set that references it is already queued.
				// With no referencing sets, All returns true, so it is queued at once.
				if (queryCache.GeoidModelToTransformationSets [geoidModel].All(operation.Contains)) {
					operation.PushBack(geoidModel.Entity());
				}
			}
		}
	}
}
